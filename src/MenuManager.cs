using UnityEngine;

public class MenuManager : MonoBehaviour
{
	public AudioSource music;
	bool blinking = true, once = true;
	public Texture p;
	public GUISkin guiSkin;
	public Texture settings;
	public GUIStyle play;

    public static bool isQuit = false;
    public bool issetting;
    int panelClosedFrame = -1;
    public Texture BG, texQuit;

    public float timeConsumed = 0;
    public float seconds;
    public float minutes;
    public float hours;
    public float miliSeconds;

	public static bool enterStore;
	public bool help;
	public Texture levelDialogue;
	
	bool buyRocket, buyHealth, warr1, warr2;

	public static bool levelScreen = false;

	bool level1, level2, level3, level4, level5;

	float moveit, moveLevels , moveCaution, movedetails, moveExit, moveSetting,
	moveRocket, moveHealth, moveRDia, moveRGHButton, moveLR, moveLG,moveLM, moveLH;

    public Texture currentAmount;
	
	public Texture rocketDetail, healthDetail, warning1, warning2, locked;

    void Awake()
    {
		
		Time.timeScale = 1;
		music.enabled = true;
		AudioListener.volume = 1;
		
		if (PlayerPrefs.GetString("MusicOn") == "False")
		{
			PlayerPrefs.SetString("MusicOn","False");
			music.enabled = false;
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("MusicOn","True");
			music.enabled = true;
			PlayerPrefs.Save();
		}
		
		if (PlayerPrefs.GetString("SoundOn") == "False")
		{
			PlayerPrefs.SetString("SoundOn","False");
			AudioListener.volume = 0;
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("SoundOn","True");
			AudioListener.volume = 1;
			PlayerPrefs.Save();
		}
    }
	// Use this for initialization
	void Start () { 

		if(GoogleAnalyticsV3.instance) {
			GoogleAnalyticsV3.instance.LogScreen("MainMenu");
		}


		levelScreen = false;
		timeConsumed = Time.time;
		moveit = -0.3f;
		moveLevels =  -1;
		moveCaution = 0.1f;
		movedetails = 1.1f;
		moveLR= 1.289f;
		moveLG = 1.385f;
		moveLH = 1.480f;
		moveLM = 1.691f;
		moveExit = -0.5f;
		moveSetting = -0.5f;
		moveRocket = -0.2f;
		moveHealth = 1.1f;
		moveRDia = 1;
		moveRGHButton = 1.035f;
		warr1 =false;
		warr2 = false;
		if(PlayerPrefs.GetInt("RocketAmount")>=99){
			PlayerPrefs.SetInt("RocketAmount",99);
		}
		if(PlayerPrefs.GetInt("HealthPacks")>=99){
			PlayerPrefs.SetInt("HealthPacks",99);
		}
	}
	
	void OnGUI ()
	{
		moveit = Mathf.Lerp(moveit, 0.0f, 1.5f * Time.smoothDeltaTime);
		moveCaution = Mathf.Lerp(moveCaution, 0.1f, 1.5f * Time.smoothDeltaTime);

		GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width,Screen.height), BG);
		timeConsumed = Time.time;

        hours = (timeConsumed / 3600);
        hours = hours % 24;

        minutes = (timeConsumed / 60) % 60;

        seconds = (timeConsumed) % 60;

        miliSeconds = (timeConsumed % 1) * 100;
        miliSeconds = miliSeconds % 100;
		
		GUI.skin = guiSkin;
		guiSkin.customStyles[6].fontSize = Screen.width * 16/500;
		guiSkin.customStyles[5].fontSize = Screen.width * 13/500;
                
        if (Input.GetKeyUp(KeyCode.Escape) && !issetting && !enterStore && panelClosedFrame != Time.frameCount)
        {
            isQuit = true;
        }
		else  if (Input.GetKeyUp(KeyCode.Escape) && (issetting || enterStore))
		{
			enterStore = false;
            issetting = false;
            panelClosedFrame = Time.frameCount;
		}

        if (!isQuit && !enterStore)
        {
            if (issetting)
            {
				level1 = false;
				level2 = false;
				level3 = false;
				level4 = false;
				level5 = false;
				moveSetting = Mathf.Lerp(moveSetting, 0.0f, 1.5f * Time.smoothDeltaTime);
				
				GUI.DrawTexture(new Rect(Screen.width * moveSetting, Screen.height * 0.15f, Screen.width * 0.5f, Screen.height * 0.7f), settings);
				
                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    if (GUI.Button(new Rect(Screen.width * (moveSetting +0.08f), Screen.height * 0.35f, Screen.width * 0.25f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[11]))
                    {
                        PlayerPrefs.SetString("MusicOn", "False");
                        music.enabled = false;
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(Screen.width * (moveSetting +0.08f), Screen.height * 0.35f, Screen.width * 0.25f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[12]))
                    {
                        PlayerPrefs.SetString("MusicOn", "True");
                        music.enabled = true;
                        PlayerPrefs.Save();
                    }
                }
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    if (GUI.Button(new Rect(Screen.width * (moveSetting +0.08f), Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[13]))
                    {
                        PlayerPrefs.SetString("SoundOn", "False");
						AudioListener.volume = 0;
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(Screen.width * (moveSetting +0.08f), Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[14]))
                    {
                        PlayerPrefs.SetString("SoundOn", "True");
						AudioListener.volume = 1;
                        PlayerPrefs.Save();
                    }
                }
				
				GUI.skin.button = play;
				GUILayout.Button(p);
					
                if (GUI.Button(new Rect(Screen.width * (moveSetting +0.08f), Screen.height * 0.65f, Screen.width * 0.16f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[21]))
				{
					moveLevels = -1;
					moveit = -0.3f;
					moveCaution = -0.1f;
					moveExit = -0.5f;
					moveSetting = -0.5f;
					moveRocket = -0.2f;
					moveHealth = 1.1f;
					warr1 =false;
					warr2 = false;
					moveRDia = 1;
					moveRGHButton = 1.035f;
					moveLR= 1.289f;
					moveLG = 1.385f;
					moveLH = 1.480f;
					moveLM = 1.691f;
					issetting = false;
				}
				return;
            }
            else
            {
				if (GUI.Button(new Rect(Screen.width * 0.04f, Screen.height * 0.66f, Screen.width * 0.16f, Screen.height * 0.035f), string.Empty, guiSkin.customStyles[8]))
				{
                    issetting = true;
					levelScreen = false;
					level1 = false;
					level2 = false;
					level3 = false;
					level4 = false;
					level5 = false;
				}
					
                GUI.skin.button = play;
				GUILayout.Button(p);
				
				if (GUI.Button(new Rect(Screen.width * 0.04f, Screen.height * 0.6f, Screen.width * 0.25f, Screen.height * 0.035f), string.Empty, guiSkin.customStyles[1]))
				{
					moveit = -0.3f;
					moveLevels = -1;
					moveCaution = -0.1f;
					moveExit = -0.5f;
					moveSetting = -0.5f;
					moveRocket = -0.2f;
					moveHealth = 1.1f;
					warr1 =false;
					warr2 = false;
					moveRDia = 1;
					moveRGHButton = 1.035f;
					moveLR= 1.289f;
					moveLG = 1.385f;
					moveLH = 1.480f;
					moveLM = 1.691f;
					levelScreen = true;
				}
				
				if (GUI.Button(new Rect(Screen.width * 0.04f, Screen.height * 0.72f, Screen.width * 0.18f, Screen.height * 0.035f), string.Empty, guiSkin.customStyles[4]))
				{
					levelScreen = false;
					level1 = false;
					level2 = false;
					level3 = false;
					level4 = false;
					level5 = false;
					if (Application.platform != RuntimePlatform.WindowsEditor)
						Application.OpenURL("https://play.google.com/store/search?q=bralevan&c=apps&hl=en");
				}
				
				if (GUI.Button(new Rect(Screen.width * 0.04f, Screen.height * 0.78f, Screen.width * 0.12f, Screen.height * 0.035f), string.Empty, guiSkin.customStyles[16]))
				{
					levelScreen = false;
					enterStore = true;

				}
			}
        }
			
        if (levelScreen)
        {
			GUI.DrawTexture(new Rect(Screen.width * moveLevels, Screen.height * 0.13f, Screen.width * 0.53f, Screen.height * 0.45f), levelDialogue);
			moveLevels = Mathf.Lerp(moveLevels, 0.02f, 2.5f * Time.smoothDeltaTime);
			
			if (GUI.Button(new Rect(Screen.width * (moveLevels +0.25f), Screen.height * 0.28f, Screen.width * 0.18f, Screen.height * 0.04f), string.Empty, guiSkin.customStyles[22]))//LEVEL 1
			{
				moveCaution= -0.1f;
				level2 = false;
				level3 = false;
				level4 = false;
				level5 = false;
				level1 = true;
			}
			
			if (GUI.Button(new Rect(Screen.width * (moveLevels +0.25f), Screen.height * 0.33f, Screen.width * 0.18f, Screen.height * 0.04f), string.Empty, guiSkin.customStyles[23]))//LEVEL 2
			{
				moveCaution= -0.1f;
				level1 = false;
				level3 = false;
				level4 = false;
				level5 = false;
				level2 = true;
			}
			
			if (GUI.Button(new Rect(Screen.width * (moveLevels +0.25f), Screen.height * 0.38f, Screen.width * 0.18f, Screen.height * 0.04f), string.Empty, guiSkin.customStyles[24]))//LEVEL 3
			{
				moveCaution= -0.1f;
				level2 = false;
				level1 = false;
				level4 = false;
				level5 = false;
				level3 = true;
			}
			
			if (GUI.Button(new Rect(Screen.width * (moveLevels +0.25f), Screen.height * 0.43f, Screen.width * 0.18f, Screen.height * 0.04f), string.Empty, guiSkin.customStyles[25]))//LEVEL 4
			{
				moveCaution= -0.1f;
				level2 = false;
				level3 = false;
				level1 = false;
				level5 = false;
				level4 = true;
			}
			
			if (GUI.Button(new Rect(Screen.width * (moveLevels +0.25f), Screen.height * 0.48f, Screen.width * 0.18f, Screen.height * 0.04f), string.Empty, guiSkin.customStyles[26]))//LEVEL 5
			{
				moveCaution= -0.1f;
				level2 = false;
				level3 = false;
				level4 = false;
				level1 = false;
				level5 = true;
			}
			
			moveLevels = Mathf.Lerp(moveLevels, 0.02f, 1.5f * Time.smoothDeltaTime);
			
			if (level1)
			{
				moveCaution = Mathf.Lerp(moveCaution, 0.03f, 1.5f * Time.smoothDeltaTime);
				if(PlayerPrefs.GetInt("LevelStatus") >= 0)
				{
	                if (GUI.Button(new Rect(Screen.width * moveCaution, Screen.height * 0.33f, Screen.width * 0.2f, Screen.height * 0.08f), string.Empty, guiSkin.customStyles[27]))
	                {
						Load();
						GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
						Application.LoadLevel(Application.loadedLevel + 1);
	                }
				}
				else
				{
					if(blinking)
					{
						GUI.DrawTexture(new Rect(Screen.width * moveCaution, Screen.height * 0.33f, Screen.width * 0.2f, Screen.height * 0.15f), locked);

						if(once)
						{
							Invoke ("Blink",0.7f);
							once = false;
						}
					}
				}
			}
			
			if (level2)
			{
				moveCaution = Mathf.Lerp(moveCaution, 0.03f, 1.5f * Time.smoothDeltaTime);
				if(PlayerPrefs.GetInt("LevelStatus") >= 1)
				{
                if (GUI.Button(new Rect(Screen.width * moveCaution, Screen.height * 0.33f, Screen.width * 0.2f, Screen.height * 0.08f), string.Empty,  guiSkin.customStyles[27]))
                {
					Load();
					GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
					Application.LoadLevel(Application.loadedLevel + 2);
                }
				}
				else
				{
					if(blinking)
					{
						GUI.DrawTexture(new Rect(Screen.width * moveCaution, Screen.height * 0.33f, Screen.width * 0.2f, Screen.height * 0.15f), locked);
						
						if(once)
						{
							Invoke ("Blink",0.7f);
							once = false;
						}
					}
				}
			}
			
			if (level3)
			{
				moveCaution = Mathf.Lerp(moveCaution, 0.03f, 1.5f * Time.smoothDeltaTime);
				if(PlayerPrefs.GetInt("LevelStatus") >= 2)
				{
                if (GUI.Button(new Rect(Screen.width * moveCaution, Screen.height * 0.33f, Screen.width * 0.2f, Screen.height * 0.08f), string.Empty,  guiSkin.customStyles[27]))
                {
					Load();
					GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
					Application.LoadLevel(Application.loadedLevel + 3);
                }
				}
				else
				{
					if(blinking)
					{
						GUI.DrawTexture(new Rect(Screen.width * moveCaution, Screen.height * 0.33f, Screen.width * 0.2f, Screen.height * 0.15f), locked);
						
						if(once)
						{
							Invoke ("Blink",0.7f);
							once = false;
						}
					}
				}
			}
			
			if (level4)
			{
				moveCaution = Mathf.Lerp(moveCaution, 0.03f, 1.5f * Time.smoothDeltaTime);
				if(PlayerPrefs.GetInt("LevelStatus") >= 3)
				{
                if (GUI.Button(new Rect(Screen.width * moveCaution, Screen.height * 0.33f, Screen.width * 0.25f, Screen.height * 0.08f), string.Empty,  guiSkin.customStyles[27]))
                {
					Load();
					GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
					Application.LoadLevel(Application.loadedLevel + 4);
                }
				}
				else
				{
					if(blinking)
					{
						GUI.DrawTexture(new Rect(Screen.width * moveCaution, Screen.height * 0.33f, Screen.width * 0.2f, Screen.height * 0.15f), locked);
						
						if(once)
						{
							Invoke ("Blink",0.7f);
							once = false;
						}
					}
				}
			}
			
			if (level5)
			{
				moveCaution = Mathf.Lerp(moveCaution, 0.03f, 1.5f * Time.smoothDeltaTime);
				if(PlayerPrefs.GetInt("LevelStatus") >= 4)
				{
                if (GUI.Button(new Rect(Screen.width * moveCaution, Screen.height * 0.33f, Screen.width * 0.25f, Screen.height * 0.08f), string.Empty, guiSkin.customStyles[27]))
                {
					Load();
					GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
					Application.LoadLevel(Application.loadedLevel + 5);
                }
				}
				else
				{
					if(blinking)
					{
						GUI.DrawTexture(new Rect(Screen.width * moveCaution, Screen.height * 0.33f, Screen.width * 0.2f, Screen.height * 0.15f), locked);
						
						if(once)
						{
							Invoke ("Blink",0.7f);
							once = false;
						}
					}
				}
			}
		}
			
        if (isQuit)
        {
			levelScreen =false;
            issetting = false;
			moveExit = Mathf.Lerp(moveExit, 0.0f, 1.5f * Time.smoothDeltaTime);
			
			GUI.DrawTexture(new Rect(Screen.width * moveExit, Screen.height * 0.15f, Screen.width * 0.5f, Screen.height * 0.7f), texQuit);
			
			if (GUI.Button(new Rect(Screen.width * (moveExit +0.09f), Screen.height * 0.375f, Screen.width * 0.25f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[9]))
			{
				Application.Quit();
			}
			
			if (GUI.Button(new Rect(Screen.width * (moveExit +0.09f), Screen.height * 0.6f, Screen.width * 0.21f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[10]))
			{
               moveit = -0.3f;
				moveLevels = -1;
				moveCaution = 1.1f;
				movedetails = 1.1f;
				moveExit = -0.5f;
				moveSetting = -0.5f;
				moveRocket = -0.2f;
				moveHealth = 1.1f;
				warr1 =false;
				warr2 = false;
				moveRDia = 1;
				moveRGHButton = 1.035f;
				moveLR= 1.289f;
				moveLG = 1.385f;
				moveLH = 1.480f;
				moveLM = 1.691f;
                isQuit = false;
			}
		
			GUI.skin.button = play;
			GUILayout.Button(p);
			return;
        }
		
		if (enterStore)
		{
			movedetails = Mathf.Lerp(movedetails, 0.2f, 1.5f * Time.smoothDeltaTime);
			moveRocket = Mathf.Lerp(moveRocket, 0.01f, 1.5f * Time.smoothDeltaTime);
			moveHealth = Mathf.Lerp(moveHealth, 0.55f, 1.5f * Time.smoothDeltaTime);
			
			GUI.DrawTexture(new Rect(Screen.width * 0.26f, Screen.height * (movedetails-0.06f), Screen.width * 0.35f, Screen.height * 0.7f), currentAmount);//UPPER
			
			if (GUI.Button(new Rect(Screen.width * moveRocket, Screen.height * 0.15f, Screen.width * 0.23f, Screen.height * 0.35f), string.Empty, guiSkin.customStyles[17]))
			{
				warr1 =false;
				warr2 = false;
				moveRDia = 1;
				moveRGHButton = 1.035f;
				buyHealth = false;
				buyRocket = true;
			}
			
			if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * moveHealth, Screen.width * 0.2f, Screen.height * 0.25f), string.Empty, guiSkin.customStyles[19]))
			{
				warr1 =false;
				warr2 = false;
				moveRDia = 1;
				moveRGHButton = 1.035f;
				buyRocket = false;
				buyHealth = true;
			}
			
			
			moveLR= Mathf.Lerp(moveLR, 0.47f, 1.5f * Time.smoothDeltaTime);
			moveLG = Mathf.Lerp(moveLG, 0.450f, 1.5f * Time.smoothDeltaTime);
			moveLH = Mathf.Lerp(moveLH, 0.545f, 1.5f * Time.smoothDeltaTime);
			moveLM = Mathf.Lerp(moveLM, 0.28f, 1.5f * Time.smoothDeltaTime);

			GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * moveLR, Screen.width * 0.3f, Screen.height * 0.1f),
				PlayerPrefs.GetInt("RocketAmount").ToString(), guiSkin.customStyles[6]);

			GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * moveLH, Screen.width * 0.3f, Screen.height * 0.1f),
				PlayerPrefs.GetInt("HealthPacks").ToString(), guiSkin.customStyles[6]);

			GUI.Label(new Rect(Screen.width * 0.38f, Screen.height * moveLM, Screen.width * 0.3f, Screen.height * 0.1f),
				PlayerPrefs.GetInt("MoneyTotal")+"$", guiSkin.customStyles[5]);

			if(buyRocket)
			{
				moveRDia = Mathf.Lerp(moveRDia, 0.75f, 1.5f * Time.smoothDeltaTime);
				GUI.Label(new Rect(Screen.width * moveRGHButton, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.1f),
					"Rockets", guiSkin.customStyles[6]);
				moveRGHButton = Mathf.Lerp(moveRGHButton, 0.785f, 1.5f * Time.smoothDeltaTime);
	            if (GUI.Button(new Rect(Screen.width * moveRGHButton, Screen.height * 0.37f, Screen.width * 0.18f, Screen.height * 0.07f), string.Empty, guiSkin.customStyles[20]))
	            {
				Debug.Log(PlayerPrefs.GetInt("MoneyTotal"));
					if(PlayerPrefs.GetInt("RocketAmount") <99)
					{
						
						if(PlayerPrefs.GetInt("MoneyTotal") >= 100)
						{
	                    PlayerPrefs.SetInt("RocketAmount", PlayerPrefs.GetInt("RocketAmount") + 1);
						PlayerPrefs.SetInt("MoneyTotal", PlayerPrefs.GetInt("MoneyTotal") - 100);
						Debug.Log ("Bought Rocket");
						}
						else
						{
							warr2 = true;
						}
					}
					else
					{
						warr1 = true;	
					}
	            }
			}
			
			if(buyHealth)
			{
				moveRDia = Mathf.Lerp(moveRDia, 0.75f, 1.5f * Time.smoothDeltaTime);
				GUI.Label(new Rect(Screen.width * moveRGHButton, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.1f),
					"HealthPack", guiSkin.customStyles[6]);
				moveRGHButton = Mathf.Lerp(moveRGHButton, 0.785f, 1.5f * Time.smoothDeltaTime);
	            if (GUI.Button(new Rect(Screen.width * moveRGHButton, Screen.height * 0.37f, Screen.width * 0.18f, Screen.height * 0.07f), string.Empty, guiSkin.customStyles[20]))
	            {
				Debug.Log(PlayerPrefs.GetInt("MoneyTotal"));
					if(PlayerPrefs.GetInt("HealthPacks") <99)
					{
						if(PlayerPrefs.GetInt("MoneyTotal") >= 250)
						{
	                    PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks") + 1);
						PlayerPrefs.SetInt("MoneyTotal", PlayerPrefs.GetInt("MoneyTotal") - 250);
						Debug.Log ("Bought HealthPack");
						}
						else
						{
						warr2 = true;
						}
					}
					else
					{
						warr1 = true;
					}
	            }
			}
			
			if (GUI.Button(new Rect(Screen.width* 0.8f, Screen.height *0.9f, Screen.width * 0.17f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[32]))
			{
				movedetails = 1.1f;
				moveit = -0.3f;
				moveLevels = -1;
				moveCaution = 1.1f;
				moveExit = -0.5f;
				moveSetting = -0.5f;
				moveRocket = -0.2f;
				moveHealth = 1.1f;
				warr1 =false;
				warr2 = false;
				moveRDia = 1;
				moveRGHButton = 1.035f;
				moveLR= 1.289f;
				moveLG = 1.385f;
				moveLH = 1.480f;
				moveLM = 1.691f;
				
				enterStore = false;
			}
		}
		
		if(warr1)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.26f, Screen.height * 0.84f, Screen.width * 0.35f, Screen.height * 0.15f), warning1);
		}
		
		if(warr2)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.26f, Screen.height * 0.84f, Screen.width * 0.33f, Screen.height * 0.15f), warning2);
		}
    }
	
	void Blink()
	{
		blinking = false;
		once = true;
		Invoke ("BlinkTrue", 0.3f);
	}
	
	void BlinkTrue()
	{
		blinking = true;
	}

	void Load()
	{
		#if UNITY_ANDROID
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator();
		#endif
	}
}
