/*
 * Fills a table of game texts keyed by name, plus two parallel quest lists, when the scene starts.
 * AwarenessGUI.DisplayMessage and AwarenessPlayer look texts up by these keys and show the first
 * string of each entry, so the keys must be filled before any lookup. Update and NextDialogue are
 * empty overrides.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class Awareness_TextContainer : TextContainer
{
  /// <summary>
  /// Keys are startMsg, helpMsg, allWin, alreadyFinished, and a Win and a Lose entry for each of
  /// fisher, artisan, farmer and student; any other key throws on lookup.
  /// </summary>
  public Dictionary<string, string[]> msgDict = new Dictionary<string, string[]>();
  /// <summary>
  /// The two quest lists are filled in step: the heading at index i in questHArray goes with the
  /// text at index i in questArray.
  /// </summary>
  UnityScript.Lang.Array questArray = new UnityScript.Lang.Array();
  UnityScript.Lang.Array questHArray = new UnityScript.Lang.Array();
  public override void Start()
  {
    // Each text is a one-element array; startMsg is the help text plus a press-space line because
    // it opens the game.
    string[] startMsg = new string[] {"Raise awareness about the plight of the forest and encourage people to come to a community meeting to decide how to set things right. You have four campaigners who will talk with people at the village market. Click the buttons at the top left to choose your campaigner and have him or her talk with (bump into) people of the same background. Move your character up and down the column on the left to speak to all the market-goers. Press space to play the game."};
    string[] helpMsg = new string[] {"Raise awareness about the plight of the forest and encourage people to come to a community meeting to decide how to set things right. You have four campaigners who will talk with people at the village market. Click the buttons at the top left to choose your campaigner and have him or her talk with (bump into) people of the same background. Move your character up and down the column on the left to speak to all the market-goers."};    //Helpscreen
    // Win texts point the player to the next profession; lose texts speak as a bystander of the
    // group that lost a point.
    string[] fisherWin = new string[] {"You did it!  The fishermen have agreed to come to your meeting. Choose another profession (upper left) to reach more people."};
    string[] fisherLose = new string[] {"Your meeting sounds worthwhile.  But fishermen around here, we don't join many causes.  Perhaps if you had another fisherman helping you to spread the word, we would come to your meeting."};   //Fisherman player lose screen
    string[] artisanWin = new string[] {"Well done!  The artisan community will come to your meeting.  Thanks to your campaigner, they want to be sure that the forest is used sustainably – and that any new rules serve the interests of the local community rather than foreign corporations. Choose another profession (upper left) to reach more people."};
    string[] artisanLose = new string[] {"What do you know about the struggles of artisans in this community?  These days we can't even find the hardwood species we need for furniture production, our most important source of income.  I have children to feed, you know.  I want to talk with someone who understands my craft – then maybe I'll consider attending your meeting."};
    string[] farmerWin = new string[] {"You did it!  The coffee farmers have agreed to come to your meeting. Choose another profession (upper left) to reach more people."};
    string[] farmerLose = new string[] {"Conservation?  I worry that you are going to try to preserve everything, like some sort of museum, and I won't be able to make a living.  Listen, we coffee farmers have a strong union and we stick together.  If you want us on board, have another farmer do the talking."};
    string[] studentWin = new string[] {"Congratulations!  Your campaigner has convinced the other students to attend the meeting. Choose another profession (upper left) to reach more people."};
    string[] studentLose = new string[] {"A meeting?  Could you send me the link on my cell phone?  Oh, you don't have this online?  Listen, young people around here care a lot about sustainability – more than you realize.  But there's no way that students are going to attend a meeting unless we're invited by our friends.  That's just how it works."};    //Student player lose screen
    string[] allWin = new string[] {"You did it!  The coffee farmers, artisans, students and fisherman have agreed to come to your meeting."};
    // The GUI shows this when a won group's button is clicked again.
    string[] alreadyFinished = new string[] {"You have already convinced this group to attend the meeting.  Choose another character."};
    // Indexer assignment overwrites an existing key, so running this again raises no duplicate-key
    // exception.
    msgDict["startMsg"] = startMsg;
    msgDict["helpMsg"] = helpMsg;
    msgDict["fisherWin"] = fisherWin;
    msgDict["fisherLose"] = fisherLose;
    msgDict["artisanWin"] = artisanWin;
    msgDict["artisanLose"] = artisanLose;
    msgDict["farmerWin"] = farmerWin;
    msgDict["farmerLose"] = farmerLose;
    msgDict["studentWin"] = studentWin;
    msgDict["studentLose"] = studentLose;
    msgDict["allWin"] = allWin;
    msgDict["alreadyFinished"] = alreadyFinished;
    // Push order fixes each quest's index, so heading and body are pushed as pairs.
    questHArray.push("Find your mother");
    questArray.push("Your mother is waiting for you in the village. Seek her out.");
    questHArray.push("Find the biologist");
    questArray.push("Your mother suggested that you find the biologist to help figure out what happened to your father and why the forest is being destroyed. He is somewhere in this area.");
    questHArray.push("Find your father in the forest");
    questArray.push("The biologist feels that ignorance and greed are driving the destruction of the forest, but you suspect it's more complex than that. You grew up here and you know that these are good people. Find your father to learn more. There are five farmers in the forest who may be able to help you find him.");
    questHArray.push("Return to the village");
    questArray.push("Your father has been kidnapped. Go tell the villagers what has happened.");
    questHArray.push("Quest4");
    questArray.push("QuestText4");
  }

  /// <summary>
  /// Empty and not calling base, so whatever TextContainer's Update does does not run for this
  /// container.
  /// </summary>
  public override void Update()
  {
  }

  /// <summary>
  /// Likewise replaces TextContainer's NextDialogue with no action.
  /// </summary>
  public override void NextDialogue()
  {
  }
}
