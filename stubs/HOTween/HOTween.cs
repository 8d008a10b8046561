// Stand-in for the HOTween tween library (Holoville.HOTween): a small working tweener. Each frame it
// moves a named Vector3 field or property of its target along an ease, lands on the end value, then
// calls OnComplete. Only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;

namespace Holoville.HOTween.Core {
	public class TweenDelegate {
		public delegate void TweenCallback ();
	}
}

namespace Holoville.HOTween.Core.Easing { }
namespace Holoville.HOTween.Plugins { }
namespace Holoville.HOTween.Plugins.Core { }

namespace Holoville.HOTween {
	public enum EaseType { Linear, EaseOutSine, EaseInOutBack }

	public class TweenParms {
		internal string propName;
		internal Vector3 endValue;
		internal EaseType easeType;
		internal TweenDelegate.TweenCallback onComplete;

		public TweenParms Prop (string propName, Vector3 endValue) {
			this.propName = propName;
			this.endValue = endValue;
			return this;
		}
		public TweenParms Ease (EaseType easeType) {
			this.easeType = easeType;
			return this;
		}
		public TweenParms OnComplete (TweenDelegate.TweenCallback function) {
			onComplete = function;
			return this;
		}
	}

	/// <summary>
	/// Runs every tween from one hidden object kept across scene loads. Tweens of destroyed objects stop.
	/// </summary>
	public class HOTween : MonoBehaviour {
		class Tweener {
			public object target;
			public MemberInfo member;
			public Vector3 from;
			public float duration, elapsed;
			public TweenParms parms;
		}
		static HOTween driver;
		static List<Tweener> tweens = new List<Tweener>();

		public static void To (object target, float duration, TweenParms parms) {
			if (driver == null || driver.gameObject.destroyed) {
				GameObject g = new GameObject("HOTween");
				driver = g.AddComponent<HOTween>();
				DontDestroyOnLoad(g);
			}
			Type type = target.GetType();
			Tweener t = new Tweener { target = target, duration = duration, parms = parms };
			t.member = (MemberInfo)type.GetProperty(parms.propName) ?? type.GetField(parms.propName);
			t.from = (Vector3)(t.member is PropertyInfo ? ((PropertyInfo)t.member).GetValue(target) : ((FieldInfo)t.member).GetValue(target));
			tweens.Add(t);
		}

		void Update () {
			foreach (Tweener t in tweens.ToArray()) {
				Component c = t.target as Component;
				if (c != null && c.gameObject.destroyed) {
					tweens.Remove(t);
					continue;
				}
				t.elapsed += Time.deltaTime;
				bool done = t.elapsed >= t.duration - 0.0001f;
				Vector3 value = done ? t.parms.endValue : t.from + (t.parms.endValue - t.from) * Ease(t.parms.easeType, t.elapsed / t.duration);
				if (t.member is PropertyInfo) ((PropertyInfo)t.member).SetValue(t.target, value);
				else ((FieldInfo)t.member).SetValue(t.target, value);
				if (!done) continue;
				tweens.Remove(t);
				if (t.parms.onComplete != null) t.parms.onComplete();
			}
		}

		static float Ease (EaseType type, float k) {
			switch (type) {
				case EaseType.EaseOutSine:
					return (float)Math.Sin(k * Math.PI / 2);
				case EaseType.EaseInOutBack:
					const float s = 1.70158f * 1.525f;
					k *= 2;
					if (k < 1) return 0.5f * (k * k * ((s + 1) * k - s));
					k -= 2;
					return 0.5f * (k * k * ((s + 1) * k + s) + 2);
				default:
					return k;
			}
		}
	}
}
