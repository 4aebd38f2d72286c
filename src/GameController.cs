/*
 * Runs one free-kick round: a start countdown, a ball spawned at a random spawn point, a swipe
 * read as a kick, a camera that follows the ball, and scoring of hits. Start spawns the first ball
 * and calls ShowTimeGo once a second; when the countdown ends, timeToGo and canPlayNow let
 * OnTouchEnd start doAction, which applies the kick and then a series of delayed sideways swing
 * pushes. Update reads static hit and miss flags from HowBouncy, adds score, and replaces the
 * ball. Each kick's force, ball position and swing are saved in static rep fields so that replay,
 * started from OnGUI, can repeat the same kick under a scripted camera.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GameController : MonoBehaviour
{
	public GameObject player;
    /// <summary>
    /// Reference layout size, set to 1280x800 in Start; OnGUI scales the GUI matrix by screen size
    /// over these values, so every GUI rect is written in that space.
    /// </summary>
    float native_width;
    float native_height;
    public GUIStyle contentStyle; public GUIStyle contentCenterStyle;
    /// <summary>
    /// Goes up by one on each respawn in InstantiateBallRandomly; Update sets IsCount while it
    /// equals exactly 2.
    /// </summary>
    public int count;
    public static bool IsCount;
    public GUISkin guiSkin;
    public static bool balldestroy ;
    public GameObject ball;
    public GameObject isActiveGO;
	public float forceMultiplier;
	/// <summary>
	/// tempBall is the live ball; doAction, AddSwingEffect, replay and the camera follow in Update
	/// all act on it, and it is destroyed and replaced after each hit or miss.
	/// </summary>
	private GameObject tempBall,tempBall2;
	public GameObject clok,med_target,small_target,target,plus_ten;
	private float swipeType;
	private float magnitude;
	private float swipeAngle;
	private float startTime;
	private Vector3 startPos,endPos;
	private Vector2 force;
	public Vector3 position;
	/// <summary>
	/// timeToGo and canPlayNow turn true together when the countdown ends. flik is set by the first
	/// accepted kick on a ball and cleared when the next ball spawns, so one ball takes one kick.
	/// </summary>
	private bool canPlayNow, timeToGo,isball,flik;
	public static bool showReplayCams;
	public static bool isreplay;
	public static bool rep_button;
	public static int repcount;
	/// <summary>
	/// Picks the replay camera path in replay: 1 left of the ball, 2 above and behind it, 3 to its
	/// right. The replay button in OnGUI sets it to 2.
	/// </summary>
	private int camview;
	/// <summary>
	/// In time attack, 0 shows the clock, 1 the small target and 2 the medium target.
	/// </summary>
	private int tam_obj;
	/// <summary>
	/// rep_swingType, rep_swingFactor, rep and ball_loc hold the last accepted kick. doAction
	/// writes them and replay reads them back.
	/// </summary>
	public static int rep_swingType;
	public static float rep_swingFactor;
	public static Vector2 rep;
    public static Vector3 ball_loc;
	//========================================Replay System===============================
	public Texture[] timeGoTex;
	public Texture timeGoCurrTex;
	public Texture wind_left, wind_rite;
	public Texture replay_btn, replay_small, replay_large;
	public Texture left_cam, rite_cam, top_cam;
	
	/// <summary>
	/// Index of the next countdown texture in timeGoTex; ShowTimeGo advances it.
	/// </summary>
	int counter;
	public static int score = 0;
	public AudioClip startCroudSound;
	public AudioClip shortWhistle;
	public AudioClip longWhistle;
	public AudioClip kick;
	
	public GUIStyle labelStyle;
	
	public GameObject bubblePopup;
	
	public Material timeToGoMat;

	/// <summary>
	/// Random.Range(0,3) on ints gives 0, 1 or 2; AddSwingEffect pushes left on 0 and right on 1 or
	/// 2, so right swings come up twice as often.
	/// </summary>
	int swingType;
	float swingFactor;
	public bool boolcammove;
	public Texture first;
	/// <summary>
	/// Indexed with Random.Range(0,3), so it needs at least three entries.
	/// </summary>
	public Transform[] spawnPoints;


	private float forceFactor;
	
	/// <summary>
	/// Runs as a coroutine. It resets the static round state, waits one second, then spawns the
	/// first ball at a fixed position instead of a spawn point. Its swingFactor range starts at
	/// 0.0, not 0.1 as on respawns.
	/// </summary>
	public IEnumerator Start () {
		count = 0;
		IsCount = false;
		balldestroy = false;
		// Music is treated as on only when the stored string is exactly "ON"; anything else,
		// including an unset key, mutes both the object named BgMusic and this object's audio.
		if(!PlayerPrefs.GetString(Constants.MUSIC).Equals("ON"))
        {
            GameObject crowd_sound = GameObject.Find("BgMusic");
            crowd_sound.audio.mute = true;
            audio.mute =  true;
        }
		rep_button = false;
		isreplay = false; showReplayCams = false;
		isball = true;
		score = 0;
		repcount = 0;
        native_width = 1280;
        native_height = 800;
        if(PlayerPrefs.GetString(Constants.MUSIC).Equals("ON"))
        audio.PlayOneShot(startCroudSound);
        yield return new WaitForSeconds(1);
		tempBall = (GameObject)Instantiate(ball,new Vector3(-15.44614f,0.4404125f,35.4141f),Quaternion.identity);
		swingType = Random.Range(0,3);
		// The float overload of Random.Range includes both ends, so swingFactor lies in 0 to 3.01.
		swingFactor = Random.Range(0.0f,3.01f);
		if(Constants.CURRENT_MODE.Equals("TimeAttackMode"))
		{
			// Exactly one of the three time-attack objects is shown. It is placed at a random x in
			// -4.35 to 5 and y in 1.4 to 2.8 at a fixed z of 54.5, and the other two are hidden.
			tam_obj = Random.Range(0,3);
			if(tam_obj==0){
				position.x = Random.Range(-4.35f,5.0f);
				position.y = Random.Range(1.4f,2.8f);
				position.z = 54.5f;
					clok.transform.position = position;
				clok.SetActive(true);
				small_target.SetActive(false);
				med_target.SetActive(false);
			}
			else if(tam_obj==1){
				position.x = Random.Range(-4.35f,5.0f);
				position.y = Random.Range(1.4f,2.8f);
				position.z = 54.5f;
				small_target.transform.position = position ;
				clok.SetActive(false);
				small_target.SetActive(true);
				med_target.SetActive(false);
			}
			else if(tam_obj==2){
				position.x = Random.Range(-4.35f,5.0f);
				position.y = Random.Range(1.4f,2.8f);
				position.z = 54.5f;
				med_target.transform.position = position ;
				clok.SetActive(false);
				small_target.SetActive(false);
				med_target.SetActive(true);
			}
		}else if(Constants.CURRENT_MODE.Equals("RandomMode"))
		{
			Vector3 posi = new Vector3();
			posi.x = Random.Range(-4.35f,5.0f);
			posi.y = Random.Range(1.4f,2.8f);
			posi.z = 54.5f;
			plus_ten.transform.position = posi ;
		}
		counter = 0;
		// First tick after 1 s, then one every second; ShowTimeGo stops the repeat itself.
		InvokeRepeating("ShowTimeGo",1,1.0f);
		timeToGo = false;

	}
	/// <summary>
	/// Trace: calls one to four show timeGoTex[0] to [3] while counter moves to 1..4. Calls one to
	/// three play the short whistle and the fourth plays the long one. On the fifth call counter is
	/// 4, so the invoke is cancelled, play is enabled, and StartPlaying is sent to the object
	/// tagged ModeController. timeGoTex therefore needs at least four entries.
	/// </summary>
	public void ShowTimeGo () {
        // Unmutes this object's audio on every tick, including after Start muted it for music off;
        // the whistles are gated by the separate SOUND pref.
        audio.mute = false;
		if(counter>3)
		{
			// With no arguments this cancels every Invoke pending on this component, not only
			// ShowTimeGo.
			CancelInvoke();
			timeToGo = true; canPlayNow = true;
			GameObject go = GameObject.FindGameObjectWithTag("ModeController");
			go.SendMessage("StartPlaying",string.Empty);
        }
        else
        {
			timeGoCurrTex = timeGoTex[counter++];
            if(counter<=3)
            {
				if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON")) audio.PlayOneShot(shortWhistle);
			}   
			else
            {
				if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON")) audio.PlayOneShot(longWhistle);
			}
			
		}
		
	}
	
	/// <summary>
	/// Prepares the next kick. It clears the camera-follow, kick and replay state, returns the
	/// camera to height 2.86 at x and z zero, spawns a ball at a random spawn point, then snaps the
	/// camera 7.5 units behind that point and turns it to the point's yaw.
	/// </summary>
	public void InstantiateBallRandomly()
	{
		boolcammove = false;
		flik = false;
		isreplay = false;
		repcount = 0;	
		Vector3 val = new Vector3();
		val.y = 2.860605f;
		transform.position = val;
        transform.rotation= Quaternion.identity;
		int index = Random.Range(0,3);
		Transform point = spawnPoints[index];
		tempBall = (GameObject)Instantiate(ball, point.position,point.rotation);
		count++;
		swingType = Random.Range(0,3);
		// Spawn points 0 and 1 get a gentle swing of 0.1 to 1.01; point 2 can swing up to 3.01.
		if(index == 0 || index ==1)
			swingFactor = Random.Range(0.1f,1.01f);
		else
			swingFactor = Random.Range(0.1f,3.01f);
		// A time of zero makes iTween place the camera at once rather than animate it.
		iTween.MoveTo(gameObject,new Hashtable(){{"x", point.position.x}, {"z", point.position.z - 7.5f}, {"time", 0.0f}});
		iTween.RotateTo(gameObject, new Hashtable(){{"y", point.rotation.eulerAngles.y} , {"time" , 0.0f}});
		if (Constants.CURRENT_MODE == "TimeAttackMode") 
		{
			// The clock is switched on first, and the branch below switches it off again unless
			// tam_obj is 0.
			clok.SetActive(true);
			target.SetActive(false);
			plus_ten.SetActive(false);
					tam_obj = Random.Range(0,3);
			if(tam_obj==0){
				position.x = Random.Range(-4.35f,5.0f);
				position.y = Random.Range(1.4f,2.8f);
				position.z = 54.5f;
					clok.transform.position = position;
				clok.SetActive(true);
				small_target.SetActive(false);
				med_target.SetActive(false);
			}
			else if(tam_obj==1){
				position.x = Random.Range(-4.35f,5.0f);
				position.y = Random.Range(1.4f,2.8f);
				position.z = 54.5f;
				small_target.transform.position = position ;
				clok.SetActive(false);
				small_target.SetActive(true);
				med_target.SetActive(false);
			}
			else if(tam_obj==2){
				position.x = Random.Range(-4.35f,5.0f);
				position.y = Random.Range(1.4f,2.8f);
				position.z = 54.5f;
				med_target.transform.position = position ;
				clok.SetActive(false);
				small_target.SetActive(false);
				med_target.SetActive(true);
			}
			
		} 
		else if(Constants.CURRENT_MODE.Equals("TargetMode"))
		{
			
			// Target mode shows all three targets at their existing positions and hides plus_ten.
			target.SetActive(true);
			med_target.SetActive(true);
			small_target.SetActive(true);
			plus_ten.SetActive(false);
			
		 }
		else if(Constants.CURRENT_MODE.Equals("RandomMode"))
		{
			Vector3 posi = new Vector3();
			posi.x = Random.Range(-4.35f,5.0f);
			posi.y = Random.Range(1.4f,2.8f);
			posi.z = 54.5f;
			plus_ten.transform.position = posi ;
		
		 }
	}
	
	
	
	void Update()
	{
		// Any hit on a scoring object scores as described below, removes the current ball, spawns
		// the next one and brings back the replay button.
		if(HowBouncy.isplusten==true || HowBouncy.istarget==true || HowBouncy.isclok==true)
		{
			// This if has no braces, so it governs only the scoring chain. A replayed hit adds no
			// points, but the ball is still destroyed and respawned below. Only one branch scores:
			// 10 for plus_ten, otherwise 100, 500 or 1000 by target size. A hit with no size flag set
			// scores nothing.
			if(!isreplay)
			if(HowBouncy.isplusten == true)
				score +=10;
			else if(HowBouncy.large == true)
	             score +=100;
			else if(HowBouncy.med == true)
				score +=500;
			else if(HowBouncy.small == true)
				score +=1000;
			balldestroy = true ;
			Destroy(tempBall);
			InstantiateBallRandomly();
			rep_button = true;

		}

		// A miss counts only when the plus_ten flag is not set at the same time; like a hit, it
		// respawns the ball and offers the replay.
		if(!HowBouncy.isplusten && HowBouncy.miss == true)
		{
			Destroy(tempBall);
			InstantiateBallRandomly();
			rep_button = true;
		}

		if(count==2)
		{
			IsCount = true;
			Debug.Log("dalbedor 10  kicks");
		}
		
		// Escape is the Android back key, which returns to the main menu.
		if(Application.platform == RuntimePlatform.Android  && Input.GetKeyDown(KeyCode.Escape))
			{
			Application.LoadLevel("Main Menu");
		}
		
		// In the editor the left mouse button stands in for touch.
		if(Application.isEditor)
		{
			if(Input.GetMouseButtonDown(0))
				OnTouchStart();
			if(Input.GetMouseButtonUp(0))
				OnTouchEnd();
		}
		
		
		// Only the first touch is read. During the first 10 s after level load, the first touch
		// only sets SHOULD_SKIP and records no swipe start. The editor path uses a 15 s window
		// instead.
		if(Input.touchCount > 0)
		{
			
			Touch touch = Input.GetTouch(0);
			TouchPhase phase = Input.GetTouch(0).phase;
			switch(phase)
			{
			case TouchPhase.Began :
				if(Time.timeSinceLevelLoad<10 && !Constants.SHOULD_SKIP)
				{
					Constants.SHOULD_SKIP = true;
				}
				else
				{
					if(timeToGo)
					{
						startTime = Time.time;
						startPos = touch.position;	
					}
				}
			break;
			case TouchPhase.Ended :
				// OnTouchEnd takes the end point from Input.mousePosition, not from this touch.
				OnTouchEnd();
			break;
			}
			
			
		}
		
		// Camera follow after a kick. Outside x of plus or minus 20 the camera eases toward the
		// ball's x; inside that band it eases outward toward -25 or 25 on its current side, and at
		// exactly 0 it stays put. At 60 fps, Time.deltaTime*2 is about 0.033, so each frame closes
		// about 3.3% of the gap.
		if(boolcammove)
		{
			if(this.gameObject.transform.position.x >20)
			{
				float cam = Mathf.Lerp(this.gameObject.transform.position.x, tempBall.transform.position.x, Time.deltaTime*2 );
				Vector3 val = this.gameObject.transform.position;
				val.x = cam;
				this.gameObject.transform.position = val;
			}
			else if(this.gameObject.transform.position.x <-20)
			{
				float cam = Mathf.Lerp(this.gameObject.transform.position.x, tempBall.transform.position.x, Time.deltaTime*2 );
				Vector3 val = this.gameObject.transform.position;
				val.x = cam;
				this.gameObject.transform.position = val;
			}
			else
			{
				
				if(this.gameObject.transform.position.x <0)
				{
					float cam = Mathf.Lerp(this.gameObject.transform.position.x, -25, Time.deltaTime*2 );
					Vector3 val = this.gameObject.transform.position;
					val.x = cam;
					this.gameObject.transform.position = val;
				}
				
				else if(this.gameObject.transform.position.x >0)
				{
					float cam = Mathf.Lerp(this.gameObject.transform.position.x, 25, Time.deltaTime*2 );
					Vector3 val = this.gameObject.transform.position;
					val.x = cam;
					this.gameObject.transform.position = val;
				}
			}
			// Below z 40 the camera chases the ball's z; after that it eases toward 45 at a
			// quarter of the x rate, and the follow ends once z reaches 45.
			if(this.gameObject.transform.position.z <40)
				{
					float cam = Mathf.Lerp(this.gameObject.transform.position.z, tempBall.transform.position.z, Time.deltaTime*.5f );
					Vector3 val = this.gameObject.transform.position;
					val.z = cam;
					this.gameObject.transform.position = val;
				}else
				
				{
					float cam = Mathf.Lerp(this.gameObject.transform.position.z, 45, Time.deltaTime*.5f );
					Vector3 val = this.gameObject.transform.position;
					val.z = cam;
					this.gameObject.transform.position = val;
					if(this.gameObject.transform.position.z>=45)
					{
						boolcammove =false;
					}
				}
		}		
	}
	
	// handle touch input position
	public void OnTouchStart()
	{
		if(Time.timeSinceLevelLoad<15 && !Constants.SHOULD_SKIP)
		{
			Constants.SHOULD_SKIP = true;
		}
		else
		{
			// A swipe start is recorded only after the countdown has finished.
			if(timeToGo)
			{
				startTime = Time.time;
				startPos = Input.mousePosition;
			}
		}
	}
	
	// handle touch end position
	public void OnTouchEnd()
	{
		
		if(timeToGo)
		{
				// Any release after the countdown hides the replay button, even when the swipe is
				// then rejected.
				rep_button = false;
		endPos = Input.mousePosition;
		swipeAngle = Vector3.Angle((endPos-startPos), Vector3.up);

			// Before the countdown ends canPlayNow is false, so releases never kick.
			if(canPlayNow)
				StartCoroutine(doAction());
	    }	
	}
	
	/// <summary>
	/// Refuses to act while the game is over or paused. A swipe is rejected when it is 70 pixels or
	/// shorter, when it does not go upward, or when this ball has already been kicked.
	/// </summary>
	IEnumerator doAction()
	{
		if(!ModeController.isGameOver && !ModeController.isGamePaused)
		{
		force = endPos-startPos;
		if(!(force.magnitude <=70 || force.y <=0 || flik==true))
		{
			flik = true;
			if (Constants.CURRENT_MODE == "TimeAttackMode")
			{
				// Records in PlayerPrefs, by changing 0 to 1, that the current mode has been
				// played.
				if (PlayerPrefs.GetInt("time_attack_mode") == 0) 
				{
					PlayerPrefs.SetInt("time_attack_mode", 1);
				}
			}
			else if(Constants.CURRENT_MODE.Equals("TargetMode"))
			{
				if (PlayerPrefs.GetInt("target_mode") == 0) 
				{
					PlayerPrefs.SetInt("target_mode", 1);
				}
			}
			else if(Constants.CURRENT_MODE.Equals("RandomMode"))
			{
				if (PlayerPrefs.GetInt("random_mode") == 0) 
				{
					PlayerPrefs.SetInt("random_mode", 1);
				}
			}
			// The replay snapshot is taken before clamping, so replay clamps the same raw swipe
			// again and gets the same force.
			rep = force;
			ball_loc = tempBall.transform.position;
			rep_swingFactor = swingFactor;
			rep_swingType = swingType;
			Debug.Log(rep.ToString() + "  " + ball_loc.ToString() + "  " + rep_swingFactor.ToString() + "  " +rep_swingType.ToString());
			
			if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
			audio.clip = kick;
			
			// Worked case: a swipe of (50, 200) with the ball at z 30 gives sideways 5, lift
			// 200/40 = 5 (kept within 3..6), and forward 9 + 30/6 = 14. The direction comes from
			// the ball prefab's transform, not the spawned ball's, and is scaled by 320 when
			// applied.
			force.x = Mathf.Clamp(force.x, -100.0f, 100.0f);
            force.y = Mathf.Clamp(force.y, 0.0f, 800.0f);
            float ctBegin = force.y / 40.0f;
			Debug.Log("Before   : " + force.x / 10.0f + " :: " + ctBegin + " :: " + (9.0f + ball_loc.z / 6.0f));
			Vector3 cameraRelativeFwd = ball.transform.TransformDirection(force.x / 10.0f, Mathf.Clamp(ctBegin, 3.0f, 6.0f), 9.0f + ball_loc.z / 6.0f);
			players.playeranim = true;
			players2.player2anim = true;
			player3.player3anim = true;
			player4.player4anim = true;
			// The kick lands 1.1 s after the player animations are triggered.
			yield return new WaitForSeconds(1.1f);
				audio.Play();
			playertackle.IsTackle = true;
			playertackle2.IsTackle2 = true;
			playertackle3.IsTackle3 = true;
			
			tempBall.rigidbody.AddForce(cameraRelativeFwd * 320);
			wall1.wallanim = true;
			wall2.wallanim2 = true;
			wall3.wallanim3 = true;
			wall4.wallanim4 = true;
			wall5.wallanim5 = true;
            wall6.wallanim6 = true;
			//swing the ball
			StartCoroutine(AddSwingEffect(0.08f , (int)(swingFactor*10)));
			StartCoroutine(AddSwingEffect(0.1f , (int)(swingFactor*20)));
			StartCoroutine(AddSwingEffect(0.12f , (int)(swingFactor*30)));
			StartCoroutine(AddSwingEffect(0.14f , (int)(swingFactor*40)));
			StartCoroutine(AddSwingEffect(0.16f , (int)(swingFactor*50)));
			StartCoroutine(AddSwingEffect(0.18f , (int)(swingFactor*60)));
			StartCoroutine(AddSwingEffect(0.2f , (int)(swingFactor*70)));
			StartCoroutine(AddSwingEffect(0.22f , (int)(swingFactor*80)));
			StartCoroutine(AddSwingEffect(0.28f , (int)(swingFactor*60)));
			StartCoroutine(AddSwingEffect(0.3f , (int)(swingFactor*50)));
			StartCoroutine(AddSwingEffect(0.32f , (int)(swingFactor*40)));
			StartCoroutine(AddSwingEffect(0.34f , (int)(swingFactor*30)));
			StartCoroutine(AddSwingEffect(0.36f , (int)(swingFactor*20)));
			StartCoroutine(AddSwingEffect(0.38f , (int)(swingFactor*10)));
			// Turns on the ball's RotateAround component and starts the camera follow in Update.
			tempBall.GetComponent<RotateAround>().enabled =true;
			boolcammove = true;
		}
		}


	}
	
	
	/// <summary>
	/// Waits, then applies one push along world left (swingType 0) or right (1 or 2). It reads
	/// tempBall and swingType when it fires, not when it was started.
	/// </summary>
	public IEnumerator AddSwingEffect(float delayFactor, int forceFactor)
	{
		yield return new WaitForSeconds(delayFactor);
		if(swingType==0)
			tempBall.rigidbody.AddForce(Vector3.left * forceFactor);
		else
			tempBall.rigidbody.AddForce(Vector3.right * forceFactor);
		
	}
	
	/// <summary>
	/// Moves the camera to the given x and to z 45 over 2 s.
	/// </summary>
	public void cammove(float val)
	{
		iTween.MoveTo(gameObject, new Hashtable(){{"x", val}, {"z", 45}, {"time", 2f}});
	}
	
	
	/// <summary>
	/// Repeats the last kick on the current ball. Setting flik blocks a live swipe from kicking
	/// that ball. The ball is moved to the saved spot, the saved swing is restored, the camera is
	/// placed for camview, and after 2 s the kick is applied with the same force arithmetic as
	/// doAction.
	/// </summary>
	public IEnumerator replay()
	{
		
		flik = true;
		// This local copy hides the force field, so clamping here leaves that field as it was.
		Vector2 force= rep;
		tempBall.transform.position = ball_loc;
		swingFactor = rep_swingFactor;
		swingType = rep_swingType;
		if(camview==1)
		{
			Vector3 cam_left = new Vector3();
			cam_left.x =10   ;
			cam_left.y =45   ;
			cam_left.z =-10 ;
			transform.rotation= Quaternion.Euler(cam_left);
		
			iTween.MoveTo(gameObject, new Vector3(tempBall.transform.position.x-20, 2.86f, tempBall.transform.position.z), 2);
		}else if(camview==2)
		{
			Vector3 cam_angle = new Vector3();
			cam_angle.x =10 ;
			cam_angle.y =10 ;
			cam_angle.z = 40;
			transform.rotation= Quaternion.Euler(cam_angle);
			
			iTween.MoveTo(gameObject, new Vector3(tempBall.transform.position.x, 10, tempBall.transform.position.z-10), 1);
		}else if(camview==3)
		{
			Vector3 cam_rite = new Vector3();
			cam_rite.x =1.22f ;
			cam_rite.y =280 ;
			cam_rite.z = 0;
			transform.rotation= Quaternion.Euler(cam_rite);
			iTween.MoveTo(gameObject, new Vector3(tempBall.transform.position.x+20, 2.86f, tempBall.transform.position.z), 2);
		}
		// Gives the 1 s or 2 s camera move above time to finish before the kick.
		yield return new WaitForSeconds(2f);
		// Same acceptance check as doAction without flik. If no kick has been saved yet, rep is
		// the zero vector, fails the 70-pixel test, and nothing is kicked.
		if(!(force.magnitude <=70 || force.y <=0))
		{
		if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
		audio.PlayOneShot(kick);
		force.x = Mathf.Clamp(force.x, -100.0f, 100.0f);
		force.y = Mathf.Clamp(force.y, 0.0f, 800.0f);
		float ctBegin = force.y/40.0f;
		Debug.Log("After   : " + force.x / 10.0f + " :: " + ctBegin  + " :: " + (9.0f + ball_loc.z / 6.0f));
			Vector3 cameraRelativeFwd = ball.transform.TransformDirection(force.x / 10.0f, Mathf.Clamp(ctBegin, 3.0f, 6.0f), 9.0f + ball_loc.z / 6.0f);
			players.playeranim = true;
			players2.player2anim = true;
			player3.player3anim = true;
			player4.player4anim = true;
			yield return new WaitForSeconds(1.1f);
		tempBall.rigidbody.AddForce( cameraRelativeFwd*320);
		wall1.wallanim = true;
		// All these coroutines start at once, so each delay counts from here. Pushes ramp from 10
		// to 80 and back to 10, times swingFactor, truncated to int. With swingFactor 1.5 the
		// first is 15 and the peak 120. The same pushes as the kick in doAction.
		StartCoroutine(AddSwingEffect(0.08f , (int)(swingFactor*10)));
			StartCoroutine(AddSwingEffect(0.1f , (int)(swingFactor*20)));
				StartCoroutine(AddSwingEffect(0.12f , (int)(swingFactor*30)));
				StartCoroutine(AddSwingEffect(0.14f , (int)(swingFactor*40)));
				StartCoroutine(AddSwingEffect(0.16f , (int)(swingFactor*50)));
				StartCoroutine(AddSwingEffect(0.18f , (int)(swingFactor*60)));
				StartCoroutine(AddSwingEffect(0.2f , (int)(swingFactor*70)));
				StartCoroutine(AddSwingEffect(0.22f , (int)(swingFactor*80)));
				StartCoroutine(AddSwingEffect(0.28f , (int)(swingFactor*60)));
				StartCoroutine(AddSwingEffect(0.3f , (int)(swingFactor*50)));
				StartCoroutine(AddSwingEffect(0.32f , (int)(swingFactor*40)));
				StartCoroutine(AddSwingEffect(0.34f , (int)(swingFactor*30)));
				StartCoroutine(AddSwingEffect(0.36f , (int)(swingFactor*20)));
				StartCoroutine(AddSwingEffect(0.38f , (int)(swingFactor*10)));
		tempBall.GetComponent<RotateAround>().enabled =true;
		// After the kick the camera steps closer in three overlapping iTween moves 0.2 s apart,
		// each aimed at the ball's position at that moment. For side views the offset shrinks 18,
		// 16, 14; for the top view the height drops 10, 8.5, 7.
		if(camview==1)
		{
			yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(gameObject, new Vector3(tempBall.transform.position.x-18, 2.86f, tempBall.transform.position.z), 4);
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(gameObject, new Vector3(tempBall.transform.position.x-16, 2.86f, tempBall.transform.position.z), 3);
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(gameObject, new Vector3(tempBall.transform.position.x-14, 2.86f, tempBall.transform.position.z), 2);
	}else if(camview==2)
	{
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(gameObject, new Vector3(tempBall.transform.position.x, 10, tempBall.transform.position.z-10), 4);
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(gameObject, new Vector3(tempBall.transform.position.x, 8.5f, tempBall.transform.position.z-10), 3);
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(gameObject, new Vector3(tempBall.transform.position.x, 7, tempBall.transform.position.z-10), 2);
	}else if(camview==3)
	{
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(gameObject, new Vector3(tempBall.transform.position.x+18, 2.86f, tempBall.transform.position.z), 4);
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(gameObject, new Vector3(tempBall.transform.position.x+16, 2.86f, tempBall.transform.position.z), 3);
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(gameObject, new Vector3(tempBall.transform.position.x+14, 2.86f, tempBall.transform.position.z), 2);
	}
		}

	}
	
	/// <summary>
	/// Worked case: on a 1920x1200 screen rx and ry are both 1.5, so a 100-unit rect covers 150
	/// pixels.
	/// </summary>
	public void OnGUI()
	{
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

		if(rep_button)
		{
		if(!ModeController.isGamePaused && !ModeController.isGameOver)
		{
	        // The replay button sits in the bottom-right corner, 30 units in from the right and
	        // raised by twice its own height plus 50.
	        if(GUI.Button(new Rect(native_width - replay_btn.width - 30,native_height-replay_btn.height*2-50,replay_btn.width,replay_btn.height),replay_btn,contentStyle))
				showReplayCams=true;
            } 
		}
		// The replay menu dims the whole screen with a box and offers a single button, drawn with
		// custom style 11 at the top-camera texture's size. That button starts replay with camview
		// 2, sends replayy to the object named ModeController, and hides every target.
		if(showReplayCams)
		{
			GUI.Box(new Rect(0,0,native_width,native_height),string.Empty);
			GUI.DrawTexture(new Rect(native_width/2-replay_large.width/2,native_height/2-replay_large.height/2-60,replay_large.width,replay_large.height),replay_large);
			if(GUI.Button(new Rect(native_width/2-top_cam.width/2,450,top_cam.width,top_cam.height+40),string.Empty,guiSkin.customStyles[11]))
            {
				camview=2;
				showReplayCams = false;
				isreplay = true;
				rep_button = false;
				repcount++;
                GameObject mode = GameObject.Find("ModeController");
                         mode.SendMessage("replayy", string.Empty);
                clok.SetActive(false);
				target.SetActive(false);
				med_target.SetActive(false);
				small_target.SetActive(false);
				plus_ten.SetActive(false);
				StartCoroutine(replay());
			}
		}

		// Shows the small replay badge top-right while a replay runs and the menu is closed.
		if(repcount !=0  && isreplay==true && !showReplayCams)
        {
			GUI.DrawTexture(new Rect(native_width - replay_small.width - 20 , 20, replay_small.width, replay_small.height),replay_small);
		}

		// Draws the current countdown texture centred until play is enabled; before the first
		// ShowTimeGo tick this is whatever timeGoCurrTex holds from the inspector.
		if(!canPlayNow)
		{
			GUI.DrawTexture(new Rect((native_width-timeGoCurrTex.width)/2 , (native_height-timeGoCurrTex.height)/2 , timeGoCurrTex.width , timeGoCurrTex.height),timeGoCurrTex);
		}
	}
}
