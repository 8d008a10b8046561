/*
 * Drives the knife through three cutting stages. Each click moves the knife with a HOTween tween,
 * and the tween's completion callback erases a strip of pixels from a runtime copy of the
 * ingredient's texture, so the sprite on screen looks sliced. qua selects the stage and t counts
 * cuts within it, while posX and posY shift after each cut to place the next strip. check stops
 * clicks until a chain of tweens ends in changeSpri2, changeSpri3 or changeSpri33. The fourth cut
 * of stage 3 spawns parCo and loads scene man2 two seconds later.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class dao : MonoBehaviour {
	public Sprite dao1;
	public Sprite dao2;
	public Sprite dao3;
	public Sprite spriCom;
	public Sprite spriComtoi;

	private SpriteRenderer spri_dao;
	public SpriteRenderer spri_cachua;
	public SpriteRenderer spri_toi;
	public SpriteRenderer spri_raumui;

	public Texture2D text_cachua;
	public Texture2D text_toi;
	public Texture2D text_raumui;

	private Texture2D text;
	private Texture2D text_t;
	private Texture2D text_r;

	/// <summary>
	/// Cuts made in the current stage, reset to 0 when qua advances: stage 1 makes 4 vertical then
	/// 2 horizontal cuts, stage 2 makes 2 vertical then 1 horizontal, and stage 3 makes 4 vertical.
	/// </summary>
	private int t = 0;
	private float posX = -0.5f;
	private float posY = -0.7f;
	/// <summary>
	/// True at the start of a stage, when the next click only moves the knife into place instead of
	/// cutting.
	/// </summary>
	private bool start = true;
	/// <summary>
	/// Click gate: OnMouseDown clears it and only the changeSpri callbacks set it again, so clicks
	/// made while a tween runs are ignored.
	/// </summary>
	private bool check = true;
	private Vector3 origin;
	/// <summary>
	/// Current stage, 1 to 3; it changes only in cutCaChuaY and cutToiY.
	/// </summary>
	private int qua = 1;

	public MoveIn ca_chua;
	public MoveIn cu_toi;
	public MoveIn raumui;

	public GameObject loading;
	public GameObject parCo;

	/// <summary>
	/// Shows the loading overlay and the ads only while the shared GameM.admod counter is below 5;
	/// the counter rises on every run, so once it reaches 5 later loads skip the whole block.
	/// </summary>
	IEnumerator load() {
		if(GameM.admod < 5){
			loading.SetActive(true);
			yield return new WaitForSeconds(2f);      
			Admob.showInterBanner();
			yield return new WaitForSeconds(0.1f);
			loading.SetActive(false);
			Admob.showBanner();	
		}
		GameM.admod++;
	}

	void Start () {
		Admob.hideBanner();
		StartCoroutine("load");
		origin = gameObject.transform.position;
		HintController.current.showHintOne(gameObject.transform.position);
		spri_dao = GetComponent<SpriteRenderer>();
		// Writable RGBA32 copies of the three source textures; the erase methods clear pixels in
		// these copies, so the displayed sprites change while the assigned textures are left as
		// they were.
		text = new Texture2D(text_cachua.width,text_cachua.height, TextureFormat.RGBA32, true);
		text_t = new Texture2D(text_toi.width,text_toi.height, TextureFormat.RGBA32, true);
		text_r = new Texture2D(text_raumui.width,text_raumui.height, TextureFormat.RGBA32, true);

		for (int x=0; x < text_cachua.width; x++)
		{
			for (int y=0; y < text_cachua.height; y++)
			{
				Color color = text_cachua.GetPixel(x,y);
				text.SetPixel(x,y,color);
			}
		}

		for (int x=0; x < text_toi.width; x++)
		{
			for (int y=0; y < text_toi.height; y++)
			{
				Color color = text_toi.GetPixel(x,y);
				text_t.SetPixel(x,y,color);
			}
		}

		for (int x=0; x < text_raumui.width; x++)
		{
			for (int y=0; y < text_raumui.height; y++)
			{
				Color color = text_raumui.GetPixel(x,y);
				text_r.SetPixel(x,y,color);
			}
		}

		// Apply uploads the pixels set above; until it runs, the new textures would not show the
		// copied images.
		text.Apply();
		text_t.Apply();
		text_r.Apply();

		// Centre pivot at 100 pixels per world unit, the same scale the erase methods use when
		// they turn posX or posY into a pixel index by multiplying by 100.
		spri_cachua.sprite = Sprite.Create(text, new Rect(0, 0, text_cachua.width, text_cachua.height), new Vector2(0.5f, 0.5f), 100);

		spri_toi.sprite = Sprite.Create(text_t, new Rect(0, 0, text_toi.width, text_toi.height), new Vector2(0.5f, 0.5f), 100);

		spri_raumui.sprite = Sprite.Create(text_r, new Rect(0, 0, text_raumui.width, text_raumui.height), new Vector2(0.5f, 0.5f), 100);
		
	}
	
	private void changeSpri2(){
		spri_dao.sprite = dao2;
		check = true;
		HintController.current .showHintOne(gameObject.transform.position);
	}

	private void changeSpri3(){
		spri_dao.sprite = dao3;
		check = true;
		HintController.current.showHintOne(gameObject.transform.position);
	}

	/// <summary>
	/// Same as changeSpri3 but without a hint; used only when stage 3 ends.
	/// </summary>
	private void changeSpri33(){
		spri_dao.sprite = dao3;
		check = true;
	}

	private void cutCaChuaX(){
		eraseX();
		spri_dao.sprite = dao1;
		if(t < 4){
			Tween.MoveTo(gameObject.transform, new Vector3 (posX,-0.5f,0),EaseType.EaseOutSine, this.changeSpri2);
		}else{
			// After the fourth vertical cut the knife turns 90 degrees, ready for the horizontal
			// cuts.
			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,90));
			Tween.MoveTo(gameObject.transform, new Vector3 (0.2f,posY,0),EaseType.EaseOutSine, this.changeSpri2);
		}
	}

	private void cutToiX(){
		// The column comes from posX, already advanced by OnMouseDown; a band 2 pixels wide is
		// cleared over the full height of text_t.
		int a = (int)((posX -1.3f)*100 + text_toi.height);
		if (text!=null)
		{
			for(int i = a; i<a + 2; i++){
				for (int j=0; j < text_toi.height; j++)
				{
					text_t.SetPixel(i, j, Color.clear);
				}
			}
		}
		text_t.Apply();
		t++;

		spri_dao.sprite = dao1;
		if(t < 2){
			Tween.MoveTo(gameObject.transform, new Vector3 (posX,-0.9f,0),EaseType.EaseOutSine, this.changeSpri2);
		}else{
			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,90));
			Tween.MoveTo(gameObject.transform, new Vector3 (-0.2f,-0.7f,0),EaseType.EaseOutSine, this.changeSpri2);
		}
	}

	private void cutToiY(){
		// This single horizontal cut always ends stage 2; its band of 2 rows is placed from posX,
		// which still holds its value from the two vertical cuts.
		int a = (int)((posX - 1.3f)*100 + text_toi.width);
		if (text!=null)
		{
			for(int i = a; i<a + 2; i++){
				for (int j=0; j < text_toi.width; j++)
				{
					text_t.SetPixel(j, i, Color.clear);
				}
			}
		}
		text_t.Apply();
		t++;		

		spri_dao.sprite = dao1;
		Tween.MoveTo(gameObject.transform, origin,EaseType.EaseOutSine, this.changeSpri3);
		// Shows the finished spriComtoi sprite, slides cu_toi out and raumui in, then resets the
		// counters so the next click starts stage 3 in place mode.
		spri_toi.sprite = spriComtoi;
		cu_toi.AnimationOut();
		raumui.AnimationIn();
		qua = 3;
		t = 0;
		start = true;
	}

	private void cutCaChuaY(){
		eraseY();
		spri_dao.sprite = dao1;
		// t has already passed 4 vertical cuts, so 5 and 6 here are the two horizontal cuts; at 6
		// the knife goes home and stage 2 begins.
		if(t < 6){
			Tween.MoveTo(gameObject.transform, new Vector3 (0.2f,posY,0),EaseType.EaseOutSine, this.changeSpri2);
		}else{
			Tween.MoveTo(gameObject.transform, origin,EaseType.EaseOutSine, this.changeSpri3);
			spri_cachua.sprite = spriCom;
			ca_chua.AnimationIn();
			cu_toi.AnimationIn();
			qua = 2;
			t = 0;
			start = true;
		}
	}

	private void cutMui(){
		// Same column formula as cutToiX with an offset of 1 instead of 1.3, clearing a band 5
		// pixels wide in text_r.
		int a = (int)((posX -1f)*100 + text_raumui.height);
		if (text!=null)
		{
			for(int i = a; i<a + 5; i++){
				for (int j=0; j < text_raumui.height; j++)
				{
					text_r.SetPixel(i, j, Color.clear);
				}
			}
		}
		text_r.Apply();
		t++;
		
		spri_dao.sprite = dao1;
		if(t < 4){
			Tween.MoveTo(gameObject.transform, new Vector3 (posX,-0.7f,0),EaseType.EaseOutSine, this.changeSpri2);
		}else{
			// The fourth cut of stage 3 ends the sequence: hint hidden, particles spawned at the
			// knife, and man2 loaded after 2 seconds.
			Tween.MoveTo(gameObject.transform, origin,EaseType.EaseOutSine, this.changeSpri33);
			HintController.current.hide();
			Instantiate(parCo, transform.position, Quaternion.identity);
			Invoke("loadman",2f);
		}
	}

	private void loadman(){
		Application.LoadLevel("man2");
	}

	public void eraseX(){       
		// Example: on the first cut OnMouseDown has already moved posX from -0.5 to -0.15, so a is
		// about text_cachua.height minus 115, and columns a to a+3 are cleared from bottom to top.
		int a = (int)((posX - 1)*100 + text_cachua.height);
		if (text!=null)
		{
			for(int i = a; i<a + 4; i++){
				for (int j=0; j < text_cachua.height; j++)
				{
					text.SetPixel(i, j, Color.clear);
				}
			}
		}
		text.Apply();
		t++;
	}

	public void eraseY(){       
		// Example: on the first horizontal cut OnMouseDown has already lowered posY from -0.7 to
		// -1.2, so a is about text_cachua.width minus 70, and rows a to a+3 are cleared across the
		// width.
		int a = (int)((posY + 0.5f)*100 + text_cachua.width);
		if (text!=null)
		{
			for(int i = a; i<a + 4; i++){
				for (int j=0; j < text_cachua.width; j++)
				{
					text.SetPixel(j, i, Color.clear);
				}
			}
		}
		text.Apply();
		t++;
	}

	void OnMouseDown(){
		HintController.current.hide();
		if(check){
			check = false;
			// The three stage blocks are not chained with else, but qua only changes inside tween
			// callbacks that run after this method returns, so at most one block acts per click.
			if(qua == 1){
				if(start){
					AudioContainer.current.play(2);
					spri_dao.sprite = dao1;
					Tween.MoveTo(gameObject.transform, new Vector3 (posX,posY,0),EaseType.EaseOutSine, this.changeSpri2);
				}
				else if(t < 4){
					AudioContainer.current.play(0);
					// The tween takes its target now, so the posX increment after it affects only
					// the erase in cutCaChuaX and the next click.
					Tween.MoveTo(gameObject.transform, new Vector3 (posX,posY - 0.5f,0),EaseType.EaseInOutBack, this.cutCaChuaX);
					posX += 0.35f;
				}else{
					AudioContainer.current.play(0);
					Tween.MoveTo(gameObject.transform, new Vector3 (0.7f,posY,0),EaseType.EaseInOutBack, this.cutCaChuaY);
					posY -= 0.5f;
				}
				start = false;
			}
			if(qua == 2){
				if(start){
					AudioContainer.current.play(2);
					// Resets the cut offsets and rotation for stage 2, since stage 1 left the
					// knife turned 90 degrees with posY lowered.
					posX = -0.15f;
					posY = -0.7f;
					gameObject.transform.rotation = Quaternion.identity;
					spri_dao.sprite = dao1;
					Tween.MoveTo(gameObject.transform, new Vector3 (posX,-0.9f,0),EaseType.EaseOutSine, this.changeSpri2);
				}
				else if(t < 2){
					AudioContainer.current.play(0);
					Tween.MoveTo(gameObject.transform, new Vector3 (posX,posY - 0.5f,0),EaseType.EaseInOutBack, this.cutToiX);
					posX += 0.3f;
				}else{
					AudioContainer.current.play(0);
					Tween.MoveTo(gameObject.transform, new Vector3 (0.7f,posY,0),EaseType.EaseInOutBack, this.cutToiY);
					posY -= 0.5f;	   
				}
				start = false;
			}
			// Stage 3 has no branch for t of 4 or more, because its fourth cut already schedules
			// the next scene.
			if(qua == 3){
				if(start){
					posX = -0.5f;
					posY = -0.7f;
					AudioContainer.current.play(2);
					gameObject.transform.rotation = Quaternion.identity;
					spri_dao.sprite = dao1;
					Tween.MoveTo(gameObject.transform, new Vector3 (posX,-0.7f,0),EaseType.EaseOutSine, this.changeSpri2);
				}
				else if(t < 4){
					AudioContainer.current.play(0);
					Tween.MoveTo(gameObject.transform, new Vector3 (posX,posY - 0.5f,0),EaseType.EaseInOutBack, this.cutMui);
					posX += 0.35f; 
				}
				start = false;
			}
		}
	}
}
