/*
 * Supplies the first town's text. On Start it fills the inherited dialogue and portrait
 * dictionaries, keyed by the object names the dialogue manager looks up, and builds two parallel
 * lists of quest headings and quest descriptions. NextDialogue raises the inherited stage counter
 * and, at stages 2 and 3, replaces every villager's lines with new ones that point to the next
 * goal. Signs get text but no portrait, and their text is never replaced. A conversation already
 * under way keeps the array it started with, because only the dictionary entries are swapped.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Town1_TextContainer : TextContainer
{	
	/// <summary>
	/// Quest descriptions. Each push is paired with the questHArray push just before it, so one
	/// index gives both a quest's heading and its text.
	/// </summary>
	private Array questArray = new Array();
	/// <summary>
	/// Short quest headings, kept in the same order as questArray.
	/// </summary>
	private Array questHArray = new Array();
	/// <summary>
	/// Portraits assigned in the inspector, one per villager. They are stored in imgDict under the
	/// same keys as the dialogue.
	/// </summary>
	public Texture2D momImg;
	public Texture2D biologistImg;
	public Texture2D evitaImg;
	public Texture2D mayorImg;
	public Texture2D estrellaImg;
	public Texture2D juanaImg;
	public Texture2D fatherDiegoImg;
	public Texture2D felipeImg;
	public Texture2D solImg;
	
	//initializing the dialogue for each NPC
	public override void Start ()
	{		
		// Each sign holds a single long string, so the first Space shows the whole text and the
		// next Space ends the reading.
		string[] birdsSign = { "These little blue birds are cerulean warblers. They pass through Central America on their annual 3,500 mile migration from South America to the United States and Canada. Due to the destruction of forests throughout their migratory range, ceruleans are the most endangered birds in the eastern United States, with a population shrinking by three percent per year. This is part of a larger trend. Globally, 1,226 bird species - one out of every eight species of bird on planet earth - are threatened with extinction, primarily as a result of habitat destruction." };
		string[] timberSign = { "This timber was harvested illegally from the nearby national forest. It will be exported to the United States to manufacture furniture. The US has laws against this, but without clear labeling requirements, no one knows which timber was harvested legally in the country of origin." };
		string[] homeSign = { "This home was built without permits and without the backing of the government. As is common in the developing world, the official process for permitting and registering homes and businesses is so cumbersome that people avoid it altogether. But without legal documentation of their property, people can't use these assets to secure loans for investment and business expansion." };
		string[] churchSign = { "This church served as an important base for community organizing against the military junta that ruled this country from 1967 to 1988." };
		string[] townhallSign = { "This is town hall, the seat of the town council and mayor. Democratic reforms introduced in this country several years ago ensure that mayors are now elected directly by the people instead of appointed by the military. \n\nReflecting a broader trend throughout Latin America, there has been a movement to grant more decision-making power and tax revenues to local governments instead of concentrating authority in the capital. But the process is incomplete, and not all national leaders are comfortable with the idea of handing over power." };	
		
		//Begin Dialogue crap
		string[] mom = { "I am so glad to see you, my love. It has been such a very long time.",
			             "Your father didn't come home last night. I think it has something to do with his efforts to protect the forest.",
			             "This beautiful forest is so important to our community. It's our source of food, water, and medicine",
						 "But things have gotten so out of control. Farmers set fires in a race to claim land.",
						 "Remember the hill where you and your friends would play in the trees until dark? It is now a field of ashes.",
						 "The trouble began when a very dangerous man named Dante and his henchmen moved into the area a few years ago and began illegally harvesting the largest trees in the forest.",
						 "The national government has done nothing to stop him. Your father decided to try and put an end to this madness.",
						 "He must have set up camp in the forest. You must find him. Go talk to John Jeffers, the American biologist.",
						 "He and your dad teach together at the university in the city and are close friends. Maybe he can help."};
						
		// These first-stage villager lines stay in place until NextDialogue installs the stage 2
		// and stage 3 replacements.
		string[] biologist = { "I have been studying this forest ecosystem for many years. It is in worse shape today than at any time I can remember."};
		string[] evita = {      "Welcome back! Have you seen your mother yet?" };
		string[] mayor = { 
			             "Your mother can't wait to see you.",
			             "Has it been so long that you've forgotten the way? Just head to the eastern edge of town."
		               };
		
		string[] Estrella = {
			                 "I can't believe how many trees they are cutting down these days... Your mother has been asking for you. Please hurry."
		                   };
		
		string[] Juana = {
			              "Your mom is calling for you from the other side of the river!"
		                };
		
		string[] FatherDiego = {
			                    "Your mother is across the river. She has important news to share."
		                      };
		
		string[] Felipe = {
			               "Welcome home!"
						};
		
		string[] Sol = {
			            "It's been a long time. Have you found your mother yet?"
							
					  };


		// Keys must match the NPC object names exactly, including the space in "Father Diego",
		// because the dialogue manager indexes this dictionary with the faced object's name.
		dialogueDict["Mom"] = mom;
		dialogueDict["Biologist"] = biologist;
		dialogueDict["Evita"] = evita;
		dialogueDict["Mayor"] = mayor;
		dialogueDict["Estrella"] = Estrella;
		dialogueDict["Juana"] = Juana;
		dialogueDict["Father Diego"] = FatherDiego;
		dialogueDict["Felipe"] = Felipe;
		dialogueDict["Sol"] = Sol;
		// Sign keys get no imgDict entry below, so signs show no portrait.
		dialogueDict["BirdSign"] = birdsSign;
		dialogueDict["TimberSign"] = timberSign;
		dialogueDict["HomeSign"] = homeSign;
		dialogueDict["ChurchSign"] = churchSign;
		dialogueDict["TownhallSign"] = townhallSign;
		
		// Portrait keys mirror the nine villager dialogue keys, so a speaker's text and picture
		// can be found with the same name.
		imgDict["Mom"] = momImg;
		imgDict["Biologist"] = biologistImg;
		imgDict["Evita"] = evitaImg;
		imgDict["Mayor"] = mayorImg;
		imgDict["Estrella"] = estrellaImg;
		imgDict["Juana"] = juanaImg;
		imgDict["Father Diego"] = fatherDiegoImg;
		imgDict["Felipe"] = felipeImg;
		imgDict["Sol"] = solImg;
		
		//Dialogue and quest arrangement.
		this.questHArray.push("Find your mother");
		// The first quest's description also teaches the controls: arrow keys to move and the
		// space bar to talk or read signs.
		this.questArray.push("Your mother is waiting for you in the village. Seek her out. Move the arrow keys and use the space bar to talk with people near you and to read information signs. (Space bar to continue...)");
		this.questHArray.push("Find the biologist");
		this.questArray.push("Your mother suggested that you find the biologist to help figure out what happened to your father and why the forest is being destroyed. He is somewhere in this area.");
		this.questHArray.push("Find your father in the forest");
		this.questArray.push("The biologist feels that ignorance and greed are driving the destruction of the forest, but you suspect it's more complex than that. Find your father to learn more. There are five farmers in the forest who may be able to help you find him.");
		// Headings can repeat ("Return to the village" is pushed twice), so it is the index, not
		// the heading, that identifies a quest.
		this.questHArray.push("Return to the village");
		this.questArray.push("Your father has been kidnapped. Go tell the villagers what has happened.");
		this.questHArray.push("Go to the waterfall");
		this.questArray.push("The search party suggested that you might find clues about what happened to your dad. If you see more pages from his research journal, read them carefully.");
		this.questHArray.push("Find your father");
		this.questArray.push("The search party mentioned that there are caves around here.");
		this.questHArray.push("Return to the village");
		this.questArray.push("Let the search party know that you found your father.");
		
	}

	
	/// <summary>
	/// Empty override; all the work happens in Start and NextDialogue.
	/// </summary>
	public override void Update ()
	{
	}
	
	/// <summary>
	/// Raises the stage before choosing text. If currentDialogue is 1, the call makes it 2 and the
	/// stage-2 lines are installed. The dialogue manager calls this after Mom's talk at quest 0 and
	/// after the biologist's at quest 1.
	/// </summary>
	public override void NextDialogue(){
		currentDialogue++;
		// All nine arrays start null, so for a stage with no block below they stay null and the
		// guard at the end returns.
		string[] momAlt = null;
		string[] biologistAlt = null;
		string[] evitaAlt = null;
		string[] mayorAlt = null;
		string[] estrellaAlt = null;
		string[] juanaAlt = null;
		string[] fatherDiegoAlt = null;
		string[] felipeAlt = null;
		string[] solAlt = null;
		
	// Stage 2: the biologist gives his full briefing and hands over the lantern, the others point
	// toward him at the forest edge, and Mom only asks whether he has been found.
	if(currentDialogue == 2){
		biologistAlt = new string[] { 
					  "It is good to see you. I only regret the tragic circumstances.",
                      "Your father and I are hoping to save what's left of the forest before it's too late.",
                      "I have been researching the ecological damage to the soil, water and wildlife.",
                      "Your father, as a social scientist, is investigating the social dimensions of the problem. He spends a lot of time in the forest talking with farmers.",
                      "I honestly don't know why he bothers; it seems pretty clear to me that the problem is the ignorance and greed of the local people.",
                      "I don't mean to offend you... I know that you grew up here. But I just don't think that these uneducated farmers know what's good for them.",
                      "For some reason they always refuse to talk to me, but maybe they'll listen to you. Let me know if you learn anything.",
                      "It's illegal to harvest trees in the National Forest, so people wait until night. That's when your father travels through the forest talking with them and listening to their stories.",
                      "I suggest you wait until dark to find him. Here, take a lantern."
                             
					};
		evitaAlt = new string[] { "I don't care where that scientist is. He looks down on the people around here - he thinks we're stupid."
					};
		mayorAlt = new string[] { "The biologist? He is probably working on his latest bird survey near the forest edge" };
		// Mom's stage-2 text is a single line, so that talk ends on the next Space.
		momAlt = new string[] { "Have you found the biologist yet?"};
		juanaAlt = new string[] { 
							"I collect wild plants and sell them as traditional medicines. If this forest disappears, I will lose my income.",
                      		"John Jeffers and I sometimes collect plants together. He is probably by the forest."
					};
		estrellaAlt = new string[] {"I hope you find the biologist."};
		fatherDiegoAlt = new string[] {
        			"John Jeffers, the biologist - yes, I know him well. Try the edge of the forest" };
		felipeAlt = new string[] { 
							"The biologist is studying what he calls \"edge effects\" - how living things at the edges of natural areas are exposed to dangers from human activities.",
							"Try the edge of the forest, west of the village."
					};
		solAlt = new string[] { 
				                "Me, a biologist? No, although I could teach  you about fishing. Unfortunately, there are few fish left."
					};
	}
	
	// Stage 3: every villager's lines move on to searching the forest for the father.
	if(currentDialogue == 3){
		momAlt = new string[] { 
				                "The biologist asked you to look for your father in the forest? Okay, but be careful. Dante's men are around."
					};
		// The stage-3 biologist line sends the player into the forest behind him and to the
		// farmers, matching the third quest's description.
		biologistAlt = new string[] { 
				              "Have you found your father in the forest behind me yet? Ask the farmers there which way he went."
					};
		evitaAlt = new string[] { 
				                "I agree that you should talk to people in the forest. There are things that the American biologist just doesn't understand."
					};
		mayorAlt = new string[] { 
				                "If you're looking for the forest, it is right next to the biologist."
					};
		estrellaAlt = new string[] { 
				                    "Yes, talk to the people in the forest.",
									"Listen to their stories, and maybe you will solve the puzzle of why our environment is being destroyed."
					};
		juanaAlt = new string[] { 
					"I think you will learn many things from the people working in the forest.",
				      "Your father understands the importance of listening to the people."
					};
		fatherDiegoAlt = new string[] { 
				                        "The forest you seek is to the west." 
					};
		felipeAlt = new string[] {
			                        "Have you found your father yet?"
					  };
		solAlt = new string[] { 
				                "Be careful - it's a big forest and you could get lost."
					};
	}
	// Every NPC entry is overwritten here; a stage other than 2 or 3 sets no lines and keeps the
	// current ones.
	if(momAlt == null) return;
	dialogueDict["Mom"] = momAlt;
		// Both stage blocks set biologistAlt and the other seven arrays together with momAlt, so
		// checking momAlt alone decides whether all nine are assigned.
		dialogueDict["Biologist"] = biologistAlt;
		dialogueDict["Evita"] = evitaAlt;
		dialogueDict["Mayor"] = mayorAlt;
		dialogueDict["Estrella"] = estrellaAlt;
		dialogueDict["Juana"] = juanaAlt;
		dialogueDict["Father Diego"] = fatherDiegoAlt;
		dialogueDict["Felipe"] = felipeAlt;
		dialogueDict["Sol"] = solAlt;
	}
}
