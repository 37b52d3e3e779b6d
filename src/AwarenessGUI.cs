/*
 * Draws the market game's controls and message box and ties them to the player script. Start looks
 * up GLOBAL, the music player, the player's sprite and script and the text container, then opens
 * the start message. DisplayMessage shows a text from the container's dictionary and takes control
 * from the player; a space press in Update gives it back, and if all four groups are won at that
 * moment the rules scene loads. The campaigner buttons pick the player's sprite, the sliders only
 * display reputation, and the top-right buttons open help, toggle sound and open the reset prompt.
 */
using System;
using UnityEngine;

[Serializable]
public class AwarenessGUI : MonoBehaviour
{
  public Transform player;
  private GLOBAL GLOBAL;
  private tk2dSprite playerSprite;
  private AwarenessPlayer playerScript;
  public GameObject textContainer;
  private Awareness_TextContainer tcScript;
  public GUIStyle questTextStyle;
  public GUIStyle menuButtonStyle;
  public GUIStyle infoBoxStyle;
  public GUIStyle doNotEnterStyle;
  public GUIStyle resetBoxStyle;
  public GUIStyle buttonStyle;
  public GUIStyle sliderStyle;
  public GUIStyle thumbStyle1;
  public GUIStyle thumbStyle2;
  public GUIStyle thumbStyle3;
  public GUIStyle thumbStyle4;
  public Texture2D farmerSqr;
  public Texture2D studentSqr;
  public Texture2D fisherSqr;
  public Texture2D artisanSqr;
  public Texture2D bgImg;
  /// <summary>
  /// Each flag marks an open box, and opening either one takes control away from the player.
  /// </summary>
  bool showingMsg;
  bool resetDisplay;
  string currentString;
  public Texture2D helpImg;
  public Texture2D muteImg;
  public Texture2D volumeImg;
  public Texture2D journalImg;
  public Texture2D soundIconImg;
  public Texture2D resetIconImg;
  MusicSingleton musicPlayer;
  public virtual void Start()
  {
    GLOBAL = (GLOBAL)GameObject.Find("GLOBAL").GetComponent("GLOBAL");
    menuButtonStyle = GLOBAL.menuButtonStyle;
    playerSprite = (tk2dSprite)player.GetComponent(typeof(tk2dSprite));
    playerScript = (AwarenessPlayer)player.GetComponent("AwarenessPlayer");
    tcScript = (Awareness_TextContainer)textContainer.GetComponent("Awareness_TextContainer");
    infoBoxStyle = GLOBAL.infoBoxStyle;
    musicPlayer = (MusicSingleton)GameObject.Find("MusicPlayer").GetComponent("MusicSingleton");
    DisplayMessage("startMsg");
  }

  public virtual void Update()
  {
    if (Input.GetButtonDown("Space"))
    {
      // A single space press closes both the message and the reset prompt if both are open.
      if (showingMsg)
      {
        showingMsg = false;
        playerScript.canControl = true;
        // The all-win check runs only when a message is dismissed, so the allWin text is read
        // before the rules scene loads.
        if (playerScript.farmerWin && playerScript.fisherWin && playerScript.studentWin && playerScript.artisanWin)
        {
          Application.LoadLevel("enterRules");
        }
      }

      if (resetDisplay)
      {
        resetDisplay = false;
        playerScript.canControl = true;

      }
    }
  }

  public virtual void OnGUI()
  {
    // Each button sets the sprite id that AwarenessPlayer.sameSprite matches to a group: 9 farmer,
    // 15 student, 13 fisher, 0 artisan; a group already won shows alreadyFinished instead.
    if (GUI.Button(new Rect(30, 30, 65, 65), farmerSqr, buttonStyle))
    {
      if (!playerScript.farmerWin)
        playerSprite.spriteId = 9;
      else
        DisplayMessage("alreadyFinished");
    }
    if (GUI.Button(new Rect(105, 30, 65, 65), studentSqr, buttonStyle))
    {
        if (!playerScript.studentWin)
          playerSprite.spriteId = 15;
        else
          DisplayMessage("alreadyFinished");
    }
    if (GUI.Button(new Rect(30, 105, 65, 65), fisherSqr, buttonStyle))
    {
        if (!playerScript.fisherWin)
          playerSprite.spriteId = 13;
        else
          DisplayMessage("alreadyFinished");
    }
    if (GUI.Button(new Rect(105, 105, 65, 65), artisanSqr, buttonStyle))
    {
        if (!playerScript.artisanWin)
          playerSprite.spriteId = 0;
        else
          DisplayMessage("alreadyFinished");
    }
    // The slider's return value is ignored, so these bars only show reputation on a 0 to 10 scale
    // and dragging them changes nothing.
    GUI.HorizontalSlider(new Rect(30, 297, 185, 20), (player.GetComponent("AwarenessPlayer") as AwarenessPlayer).farmerRep, 0, 10, sliderStyle, thumbStyle1);
    GUI.HorizontalSlider(new Rect(30, 352, 185, 20), (player.GetComponent("AwarenessPlayer") as AwarenessPlayer).studentRep, 0, 10, sliderStyle, thumbStyle2);
    GUI.HorizontalSlider(new Rect(30, 409, 185, 20), (player.GetComponent("AwarenessPlayer") as AwarenessPlayer).fisherRep, 0, 10, sliderStyle, thumbStyle3);
    GUI.HorizontalSlider(new Rect(30, 464, 185, 20), (player.GetComponent("AwarenessPlayer") as AwarenessPlayer).artisanRep, 0, 10, sliderStyle, thumbStyle4);
    //Quest messages
    if (showingMsg)
    {
      GUI.Box(new Rect(222, 200, 535, 200), currentString, questTextStyle);
    }
    //helpIcon button
    if (GUI.Button(new Rect(Screen.width - 32, 0, 32, 32), helpImg, menuButtonStyle))
    {
      // The help button toggles: it opens help when no message shows, otherwise it closes
      // whichever message is up.
      if (!showingMsg)
      {
        DisplayMessage("helpMsg");
      }
      else
      {
        showingMsg = false;
        playerScript.canControl = true;
      }
    }

    if (GUI.Button(new Rect(Screen.width - 74, 0, 32, 32), soundIconImg, menuButtonStyle))
    {
      float volume = AudioListener.volume;
      // Sound state is read from AudioListener.volume itself, so any nonzero volume counts as on
      // and the click mutes it.
      if (volume == 0)
      {
        AudioListener.volume = 1;
        soundIconImg = volumeImg;
        GLOBAL.muted = false;
      }
      else
      {
        AudioListener.volume = 0;
        soundIconImg = muteImg;
        GLOBAL.muted = true;
      }
    }

    if (GUI.Button(new Rect(Screen.width - 116, 0, 32, 32), resetIconImg, menuButtonStyle))
    {
        // The prompt holds the player still; clicking again closes it, and control returns
        // unless a message is still showing.
        if (!resetDisplay)
        {
          resetDisplay = true;
          playerScript.canControl = false;
        }
        else
        {
          resetDisplay = false;
          playerScript.canControl = !showingMsg;
        }
    }

    if (resetDisplay)
    {
        string resetText = "Resetting the game will undo any progress you've made so far. If you'd like to cancel, press the space bar. If you still want to reset and go back to level selection, press the button below.";
        // The box is half the screen in each direction, shifted 100 pixels right of centre; on
        // 1024 by 768 it spans x 356 to 868 and y 192 to 576.
        GUI.Box(new Rect(Screen.width / 4 + 100, Screen.height / 4, Screen.width / 2, Screen.height / 2), resetText, infoBoxStyle);

        // The confirm button sits near the bottom of the box; on 1024 by 768 its corner is at x
        // 597, y 516.
        if (GUI.Button(new Rect((Screen.width / 2) + 85, (Screen.height * 0.75f) - 60, 32, 32), resetIconImg, menuButtonStyle))
        {
          Application.LoadLevel("levelSelect");
          musicPlayer.LevelSelection();
          GLOBAL.ResetVariables();
        }
    }
  }

  public virtual void DisplayMessage(string dictVal)
  {
    showingMsg = true;
    // Taking control away also freezes the obstacles, since AwarenessObstacle stops moving while
    // canControl is false.
    playerScript.canControl = false;
    // Only the first string of each entry is shown; a key missing from msgDict throws
    // KeyNotFoundException.
    currentString = (tcScript.msgDict[dictVal])[0];
  }
}
