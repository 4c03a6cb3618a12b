/*
 * Drives the main menu with GUITexture buttons. Start scales every texture from an 800 by 1280
 * design size to the current screen. Update tints a button red when it is pressed and acts only
 * when the press is released over it. Releasing over Play, Settings or Store plays a button sound
 * and loads the matching scene. More games goes through gameConfigs, and achievements or the
 * leaderboard first sign the player in to Play Game Services if needed. After any release, every
 * button is greyed again.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    public GUITexture BG;
    public GUITexture Settings;
    public GUITexture mGames;
    public GUITexture Store;
    public GUITexture Play;
	
	public GUITexture LBoard;
	public GUITexture Achievement;
	
	private string LeveltoGo;
	
	/// <summary>
	/// These are the design resolution the button sizes below are given in; GuiTextureSizer divides
	/// by them.
	/// </summary>
	private float buildTexPageWidth=800;
	private float buildTexPageHeight=1280;
	
	
	void Awake(){
		// A Unity object reference tests false when it is null or destroyed, so the menu actions
		// run only when that object exists.
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions(gameConfigs.MENU_page);
			gameConfigs.mee.hideGplusBar();
		}
	}

    // Use this for initialization
    void Start()
    {
        Play.color = Color.grey;
        Screen.fullScreen = true;
		
		GuiTextureSizer(BG, buildTexPageWidth, buildTexPageHeight);
		GuiTextureSizer(Settings, 98, 98);
		GuiTextureSizer(mGames, 139, 81);
		GuiTextureSizer(Store, 108, 96);
		GuiTextureSizer(Play, 156, 177);
		GuiTextureSizer(Achievement, 96, 96);
		GuiTextureSizer(LBoard, 96, 96);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (Play.GetScreenRect().Contains(Input.mousePosition))
            {
                Play.color = Color.red;
            }
            if (Settings.GetScreenRect().Contains(Input.mousePosition))
            {
                Settings.color = Color.red;
            }
            if (Store.GetScreenRect().Contains(Input.mousePosition))
            {
                Store.color = Color.red;
            }
            if (mGames.GetScreenRect().Contains(Input.mousePosition))
            {
                mGames.color = Color.red;
            }
			if (Achievement.GetScreenRect().Contains(Input.mousePosition))
            {
                Achievement.color = Color.red;
            }
			if (LBoard.GetScreenRect().Contains(Input.mousePosition))
            {
                LBoard.color = Color.red;
            }
        }

        // The action depends on where the release happens, so pressing a button and dragging off
        // it before release only resets the tint.
        if (Input.GetMouseButtonUp(0))
        {
            if (Play.GetScreenRect().Contains(Input.mousePosition))
            {
                AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("Button"), GameObject.FindGameObjectWithTag("MainCamera").transform.position);
                Application.LoadLevel("Upgrade");
            }
            if (Settings.GetScreenRect().Contains(Input.mousePosition))
            {
                AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("Button"), GameObject.FindGameObjectWithTag("MainCamera").transform.position);
                Application.LoadLevel("Settings");
            }
            if (Store.GetScreenRect().Contains(Input.mousePosition))
            {
                AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("Button"), GameObject.FindGameObjectWithTag("MainCamera").transform.position);
                Application.LoadLevel("Store");
            }
            if (mGames.GetScreenRect().Contains(Input.mousePosition))
            {
                gameConfigs.moreGames();
            }
			if (Achievement.GetScreenRect().Contains(Input.mousePosition))
			{
				// When the player is not signed in, this tap only starts authentication, and the
				// achievements view is not opened on it.
				if(!PlayGameServices.isSignedIn())
				{
					PlayGameServices.authenticate ();
				} else {
					
					PlayGameServices.showAchievements();
				}
			print("achievements");

			}
			if (LBoard.GetScreenRect().Contains(Input.mousePosition))
			{
				if(!PlayGameServices.isSignedIn())
				{
					PlayGameServices.authenticate ();
				} else {
					PlayGameServices.showLeaderboard(GSConfig.LB_1);
				}
			
			print("leader");

			}
            ResetInputEffect();
        }
    }

    void ResetInputEffect()
    {
        Play.color = Color.grey;
        Settings.color = Color.grey;
        Store.color = Color.grey;
        mGames.color = Color.grey;
		Achievement.color = Color.grey;
		LBoard.color = Color.grey;


    }
	
		void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		// Scales a design-pixel size to the screen separately on each axis. For example, a width
		// of 98 on a 1080-wide screen gives 1080 × 98/800 ≈ 132 pixels. The inset origin stays at
		// 0,0, so placement comes from the object's transform.
		guitextureName.pixelInset = new Rect (0,0, (Screen.width) * (textureWidth / buildTexPageWidth) , (Screen.height) * (textureHeight / buildTexPageHeight));

	}

    void GotoNextLevel()
    {
    }
}
