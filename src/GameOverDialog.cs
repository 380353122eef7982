/*
 * Draws the end-of-level dialog with Unity's immediate-mode GUI. Show picks the gameover,
 * gamecomplete or timeup texture from its crash code (0, 1 or 2), loads filled and empty star
 * textures for the score and restarts the star timer. The owner must call Update every frame to
 * reveal stars one per half second, raising Audio_Star for each gained one, and OnGUI each GUI
 * pass to draw the stars, level number, PlayerPrefs stats and the menu, next, restart and
 * leaderboard buttons, whose events are invoked without null checks.
 */
using UnityEngine;
public class GameOverDialog{
	
	GUISkin button_restart;
	GUISkin button_mainmenu;
	GUISkin button_next;
	GUISkin Button_Restart_onpause;
	GUISkin leaderBoard;
	Texture2D dialog;
	Texture2D caption;
	Texture2D[] stars;
	Texture2D star;
	public bool isShown = false;
	bool isGameOverWithCrash;
	Rect rect;
	Texture2D animation;
	float starTimer;
	float starsCounter;
	float starGained;
	float starGainedCounter;
	int crash;
	/// <summary>
	/// Set only when crash is 1 and not cleared by Show or Hide; it picks the onpause restart skin
	/// and its offset.
	/// </summary>
	bool Check;

	public delegate void OnClickEvent();
	public event OnClickEvent Button_Restart_OnClick;
	public event OnClickEvent Button_MainMenu_OnClick;
	public event OnClickEvent Button_Next_OnClick;
	public event OnClickEvent Audio_Star;
	public event System.Action Leader_board;
	public event OnClickEvent submit_score;
	
	public GameOverDialog()
	{
		dialog = (Texture2D)Resources.Load("Game Over/gameover dialog",typeof(Texture2D));
		star = (Texture2D)Resources.Load("Game Over/texture_star2",typeof(Texture2D));
		button_restart = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Restart",typeof(GUISkin));
		button_mainmenu = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu",typeof(GUISkin));
		button_next = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Next",typeof(GUISkin));
		Button_Restart_onpause = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Restart_onpause",typeof(GUISkin));
		leaderBoard = (GUISkin)Resources.Load("GUISkins/Game Play/LeaderBoard",typeof(GUISkin));

		// Centred like the other dialogs, but lifted 20 pixels and made 50 taller than the scaled
		// texture.
		rect = new Rect(Screen.width/2 - Utils.getX(dialog.width)/2, Screen.height/2 - Utils.getY(dialog.height)/2 -20, Utils.getX(dialog.width), Utils.getY(dialog.height) + 50);
		
		button_next.label.fontSize = (int)Utils.getX(38f);
		stars = new Texture2D[3];
	}
	
	/// <summary>
	/// The parameters shadow the crash field and the stars array; codes 0 and 2 hide the star row
	/// and level number.
	/// </summary>
	public void Show(int crash,int stars)
	{		
		isShown = true;
		if(crash==0 || crash == 2)
			isGameOverWithCrash = true;
		else
			isGameOverWithCrash = false;

		starGained = stars;
		starGainedCounter = 0;
		
		if(crash == 0)
		{
			dialog = (Texture2D)Resources.Load("Game Over/gameover dialog",typeof(Texture2D));
		}else if(crash == 1)
		{
			dialog = (Texture2D)Resources.Load("Game Over/gamecomplete dialog",typeof(Texture2D));Check=true;
		}
		else if(crash == 2)
		{
			dialog = (Texture2D)Resources.Load("Game Over/timeup dialog",typeof(Texture2D));
		}
		

		starTimer = Time.time; 
		// -1 means no star is revealed until the first Update tick.
		starsCounter = -1f; 
		ShowStars(stars);
	}
	
	public void Hide()
	{
		isShown = false;
	}
	
	/// <summary>
	/// st must be 0 to 3: st = 2 fills slots 0 and 1 with texture_star1 and slot 2 with
	/// texture_star2.
	/// </summary>
	void ShowStars(int st)
	{
		int i = 0;
		for(;i<st;i++)
			stars[i] = (Texture2D)Resources.Load("Game Over/texture_star1",typeof(Texture2D));
		for(;i<3;i++)
			stars[i] = (Texture2D)Resources.Load("Game Over/texture_star2",typeof(Texture2D));
	}
	
	public void Update()
	{
		// With 2 stars gained, ticks at 0.5, 1.0 and 1.5 s raise starsCounter to 0, 1 and 2;
		// Audio_Star fires on the first two, while starGainedCounter is 0 and 1.
		if(!isGameOverWithCrash && Time.time-starTimer >= 0.5f && starsCounter < 2)
		{
			starTimer = Time.time;
			starsCounter ++;
			if(starGainedCounter < starGained) Audio_Star();
			starGainedCounter++;
		}
	}
	
	public void OnGUI()
	{
		if (isShown)
		{			
			GUI.DrawTexture(rect,dialog);
			float separator = Utils.getX(300f);
			if(!isGameOverWithCrash)
			{
				// Draws three empty stars at scaled x 300, 370 and 440, then the revealed ones
				// over them; because revealed stars are a prefix, the overlay positions match.
				for (int i=0;i<3;i++)
				{
					GUI.DrawTexture(new Rect(separator,rect.y+Utils.getY(100f),Utils.getX(star.width),Utils.getY(star.height)),star);
					separator+=Utils.getX(70f);
				}
				separator = Utils.getX(300f);
				for (int i=0;i<3;i++)
				{
					if(i<=starsCounter)
					{
					GUI.DrawTexture(new Rect(separator,rect.y+Utils.getY(100f),Utils.getX(stars[i].width),Utils.getY(stars[i].height)),stars[i]);
					separator+=Utils.getX(70f);
					}
				}
				GUI.skin = button_next;
				button_next.label.fontSize = (int)Utils.getX(27f);
				GUI.Label(new Rect(Utils.getX(320f),rect.y+Utils.getY(35f),Utils.getX(50f),Utils.getY(197f)),(Application.loadedLevel-3).ToString());
			}
			
			GUI.skin = button_mainmenu;
			if(GUI.Button(new Rect(Utils.getX(197f),Utils.getY(320f),Utils.getX(button_mainmenu.button.active.background.width),Utils.getY(button_mainmenu.button.active.background.height)),string.Empty))
			{
				Button_MainMenu_OnClick();
			}	
			
			// Restart x is scaled 490 after a crash or timeout, 335 beside the Next button, or 485
			// when the level index is 23 or more and Next is hidden.
			float xPos = 490;
				if(isGameOverWithCrash)
					xPos = Utils.getX(490f);
				else
				{
					xPos = Utils.getX(335f);
					if(Application.loadedLevel < 23)
					{
			GUI.skin = button_next;
			if(GUI.Button(new Rect(Utils.getX(472f),Utils.getY(320f),Utils.getX(button_next.button.active.background.width),Utils.getY(button_next.button.active.background.height)),string.Empty))
			{
				Button_Next_OnClick();
			}
					}
					else
					{
						xPos = Utils.getX(485f);
					}
			}
			if(Check==true)
			{
				GUI.skin = Button_Restart_onpause;
				if(GUI.Button(new Rect((xPos)+Utils.getX(-0.1f),Utils.getY(320f),Utils.getX(Button_Restart_onpause.button.active.background.width),Utils.getY(Button_Restart_onpause.button.active.background.height)),string.Empty))
				{
					Button_Restart_OnClick();
				}
			}
			
			if(Check==false)
			{
				GUI.skin = button_restart;
				if(GUI.Button(new Rect((xPos)-Utils.getX(17f),Utils.getY(320f),Utils.getX(button_restart.button.active.background.width),Utils.getY(button_restart.button.active.background.height)),string.Empty))
				{
					Button_Restart_OnClick();
				}
			}

			button_restart.label.fontSize = (int)Utils.getY(25f);
			// Stats come from PlayerPrefs keys suffixed with loadedLevel - 4, while the level
			// label above shows loadedLevel - 3.
			GUI.Label (new Rect(Utils.getX(300),Utils.getY(190),Utils.getX(200),Utils.getY(100)),(PlayerPrefs.GetInt("cash_level"+(Application.loadedLevel-4)).ToString()));
			GUI.Label (new Rect(Utils.getX(380),Utils.getY(240),Utils.getY(200),Utils.getY(100)),(PlayerPrefs.GetInt("coins_level"+(Application.loadedLevel-4)).ToString()));
			GUI.Label (new Rect(Utils.getX(420),Utils.getY(190),Utils.getX(200), Utils.getY(100)),PlayerPrefs.GetString("time").ToString());
			GUI.skin = leaderBoard;
			if(GUI.Button(new Rect(Utils.getX(330),Utils.getY(240),Utils.getX(leaderBoard.button.active.background.width),Utils.getY(leaderBoard.button.active.background.height)),string.Empty))
			{
				
				Leader_board();
			}
	}
	
	}
}
