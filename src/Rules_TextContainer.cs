/*
 * Holds all the data for the rule-voting screen: the question texts, the answer labels for each
 * slider, the correct answer pairs, the complaints for wrong answers and three tables of approval
 * points. Every table is indexed first by question number, in the same order of five questions,
 * and the label and score tables are then indexed by slider and by answer position. RulesGUI reads
 * these public fields directly, turning its slider values into positions with the label counts and
 * using the same positions in the score and complaint tables. Start fills the three question-text
 * arrays, and the other tables are set by their initializers.
 */
using System;
using UnityEngine;

public class Rules_TextContainer : TextContainer {
	
	/// <summary>
	/// Starts empty and is replaced in Start by five intro texts. RulesGUI shows one as the mayor's
	/// text and uses its length to recognize the last question.
	/// </summary>
	public UnityScript.Lang.Array mainQuestionArray = new UnityScript.Lang.Array();
	/// <summary>
	/// Question texts for the first slider, one per question, also filled in Start.
	/// </summary>
	public UnityScript.Lang.Array question1Array = new UnityScript.Lang.Array();
								
	/// <summary>
	/// Question texts for the second slider, one per question, also filled in Start.
	/// </summary>
	public UnityScript.Lang.Array question2Array = new UnityScript.Lang.Array();

	/// <summary>
	/// Labels for the first slider, indexed by question and then by position. Each inner array's
	/// length sets how many positions its slider has. The lengths are 5, 5, 6, 3 and 3, so a
	/// six-label question splits the slider range into six bands.
	/// </summary>
	public string[][] answer1LabelArray = new string[][] {new string[] {		"0% locally owned, 100% nationally owned",			//question1
											 "25% locally owned, 75% nationally owned",
											 "50% locally owned, 50% nationally owned",
											 "75% locally owned, 25% nationally owned",
											 "100% locally owned, 0% nationally owned"},
											 
											new string[] {	"1 year",																//question2
											 "5 years",
											 "10 years",
											 "15 years",
											 "20 years"},
											 
											 new string[] {	"0%",																	//question3
											  "1%",
											  "2%",
											  "3%",
											  "4%",
											  "5%"},
											  
											 new string[] {	"Rely on self-reporting from users.",									//question4
											  "Three respected community members will monitor land use once per year, using a simple reporting system.  The reports will be shared publicly with the community.",
											  "Monitoring teams consisting of biologists and foresters will complete detailed land use reports each month.  Watershed population stats will be measured.  Reports will be made public."},
											  
											new string[] {"The Community Forestry Council will provide mediation services and issue binding decisions.",	//question5
											 "Landowners can work these problems out themselves.  There is no need to involve outside parties.",
											 "Landowners can use the existing court system."}};
											 
	/// <summary>
	/// Labels for the second slider, laid out like answer1LabelArray, with inner lengths 5, 7, 6, 3
	/// and 3. The second question's seven labels give that slider seven positions, while the first
	/// slider has five.
	/// </summary>
	public string[][] answer2LabelArray = new string[][] {new string[] {		"0% commonly owned, 100% privately owned",		//question1
											 "25% commonly owned, 75% privately owned",
											 "50% commonly owned, 50% privately owned",
											 "75% commonly owned, 25% privately owned",
											 "100% commonly owned, 0% privately owned"},
											 
											new string[] {"Male heads of households.",											//question2
											 "Male heads of households; female heads of households.",
											 "Male heads of households; female heads of households; all members of households owning private land.",
											 "Male heads of households; female heads of households; all members of households owning private land; all who've lived here more than 10 years.",
											 "Everyone who has lived here for more than one year.",
											 "Everyone who has lived here for more than one year; those who have worked here for more than 1 year but do not live here.",
											 "Everyone who has lived here for more than one year; those who have worked here for more than 1 year but do not live here; members of immediately adjacent communities."},
											 
											 new string[] {"No usage fees",																		//question3
											  "$10 from each household that uses a community forestry plot",
											  "$5 annually from each voting household in the community",
											  "20% of the price of every large tree sold",
											  "100 hours of labor per household using a community forest plot",
											  "Households awarded community plots may choose between one-time $10 fee, 20% of the price of every large tree sold, and 100 hours of labor"},
											  
											 new string[] {"Avoid financial sanctions altogether to prevent undue hardship.  Rely on publicity and community pressure.",		//question4
											  "Impose steep fines for any proven infraction of the rules to send a strong signal from the outset.",
											  "The first infraction will be met with a warning; subsequent infractions will earn increasingly serious fines to be set by the Council in accordance with the severity of the infraction."},
											  
											new string[] {"51%",																	//question5
											 "66%",
											 "100%"}};
											 
	/// <summary>
	/// One pair per question: the correct position for the first slider, then for the second. Each
	/// value must be a valid index into the matching label array. For example, {3, 3} selects the
	/// fourth label of each question-1 list, and {1, 5} selects "1%" and the last, sixth question-3
	/// fee option.
	/// </summary>
	public int[][] correctAnswerArray = new int[][] {new int[] {3, 3},
										new int[] {2, 3},
									 	new int[] {1, 5},
									 	new int[] {1, 2},
									 	new int[] {0, 1}};
	
	/// <summary>
	/// Complaints for each question, slider and position. RulesGUI looks them up with the same
	/// position index it used for the label, so each inner array must have exactly as many entries
	/// as the matching label array: 5/5, 5/7, 6/6, 3/3 and 3/3. An entry is shown only when that
	/// slider's position differs from its correct value.
	/// </summary>
	public string[][][] wrongAnswerArray = new string[][][]  {   new string[][] {new string[] {	"Too centralized.  The government never listens to our concerns.",								//questions1, slider1
								    	      "Too centralized.  The government never listens to our concerns.",
								    	      "Too centralized.  The government never listens to our concerns.",
								        	  "[DEBUG] correct answer",
								    	      "Too local.  National officials will never support this if the government doesn't have some control, like water and mineral rights."},
								    	     new string[] {	"Too privatized.  The wealthiest families will soon own the whole forest!",				//question1, slider2
								    	      "Too privatized.  The wealthiest families will soon own the whole forest!",
								    	      "Too privatized.  The wealthiest families will soon own the whole forest!",
								    	      "[DEBUG] correct answer",
								    	      "If we want to attract investors, including nature tourism firms, we need to have some private property."}},
								    	      
								    	     new string[][] {new string[] {	"That's too short.  Soon the place will be overrun with squatters trying to take our land!",				//question2, slider1
								    	       "That's too short.  Soon the place will be overrun with squatters trying to take our land!",
								    	       "[DEBUG] correct answer",
								    	       "That's too long.  We have been members of this community for a long time!",
								    	       "That's too long.  We have been members of this community for a long time!"},
								    	      new string[] {	"Too restrictive.  Those who are directly affected by the rules should have a say in making them.",		//question2, slider2
								    	       "Too restrictive.  Those who are directly affected by the rules should have a say in making them.",
								    	       "Too restrictive.  Those who are directly affected by the rules should have a say in making them.",
								    	       "[DEBUG] correct answer",
								    	       "Too inclusive.  The local community should be in control of these decisions.",
								    	       "Too inclusive.  The local community should be in control of these decisions.",
								    	       "Too inclusive.  The local community should be in control of these decisions."}},
								    	      
								    	      
								    	      new string[][] {new string[] {	"I need to feed my family.  If we can’t use the land, why should I attend all these meetings and agree to these rules?",		//questions3, slider1
								    	        "[DEBUG] correct answer",
								    	        "At this rate, the forest will never recover.",
								    	        "At this rate, the forest will never recover.",
								    	        "At this rate, the forest will never recover.",
								    	        "At this rate, the forest will never recover."},
								    	       new string[] {	"It takes resources to organize the community forest.",									//question3, slider2
								    	        "What about years when markets are bad? How will we afford the fees?",
								    	        "It's not right that those who can't harvest trees must pay.",
								    	        "How are small-scale forest enterprises supposed to make a profit?",
								    	        "My family would rather pay the fee.",
								    	        "[DEBUG] correct answer"}},
								    	       
								    	       
								    	       new string[][] {new string[] {	"Even the most honest members of our community will face incentives to cheat during hard times - especially if we don't know whether our neighbors are following the rules.",		//question4
								    	         "[DEBUG] correct answer",
								    	         "If monitoring is too costly, it will never work."},
								    	        new string[] {	"Too lenient.  And if most people are cheating, there will be little community pressure to change.",	//question 4, slider 2
								    	         "Too strict.  We don't want a 'police state' in our community.  What if someone makes a simple mistake?",
								    	         "[DEBUG] correct answer"}},
								    	        
								    	        
								    	        new string[][] {new string[] {	"[DEBUG] correct answer",																				//question 5, slider 1
								    	          "What if one of the parties is considerably more wealthy or powerful than the other?",
								    	          "The legal system is so costly and slow that no one will use it."},
								    	         
								    	         new string[] {	"This is too easy to change.  Why should we follow the rules if they could be overturned tomorrow by some small coalition?",	//question5, slider 2
								    	          "[DEBUG] correct answer",
								    	          "This is too hard to change.  What if there are unexpected shifts in the community, the economy, or the forest that require revisiting our assumptions and rules?"}}};
	
 	/// <summary>
 	/// Approval points for the first group, with the same question, slider and position layout as
 	/// the label arrays. A submission scores the sum of one entry from each slider list. For
 	/// example, the correct question-3 pair (1, 5) gives 27 + 50 = 77. Each pair's maximum entries
 	/// here sum to at most 100, the top of the approval bar.
 	/// </summary>
 	public int[][][] approval1Vals = new int[][][] { new int[][] {new int[] {0, 5, 10, 37, 47},						//approval1, question1, slider1
									  new int[] {0, 5, 10, 47, 45}},						//approval1, question1, slider2
									  
										new int[][] {new int[] {2, 5, 40, 15, 10},						//approval1, question2, slider1
									  new int[] {10, 15, 30, 40, 10, 5, 0}},				//approval1, question2, slider2
									  
									 new int[][] {new int[] {0, 27, 35, 40, 45, 50},						//approval1, question3, slider1
									  new int[] {10, 5, 25, 37, 40, 50}},					//approval1, question3, slider2
									  
									 new int[][] {new int[] {5, 45, 10},						//approval1, question4, slider1
									  new int[] {5, 37, 45}},						//approval1, question4, slider2
									  
									 new int[][] {new int[] {40, 15, 0},						//approval1, question5, slider1
									  new int[] {10, 45, 5}}};					//approval1, question5, slider2
									  
	/// <summary>
	/// Approval points for the second group, in the same layout and scored the same way. The
	/// correct question-1 pair (3, 3) gives 35 + 15 = 50, and the correct question-3 pair (1, 5)
	/// gives 12 + 50 = 62.
	/// </summary>
	public int[][][] approval2Vals = new int[][][]	{ new int[][] {new int[] {0, 5, 45, 35, 10},						//approval2, question1, slider1
									  new int[] {45, 47, 25, 15, 0}},						//approval2, question1, slider2
									  
									 new int[][] {new int[] {0, 37, 25, 15, 5},						//approval2, question2, slider1
									  new int[] {0, 0, 37, 42, 0, 25, 0}},				//approval2, question2, slider2
									  
									 new int[][] {new int[] {0, 12, 25, 40, 45, 50},					//approval2, question3, slider1
									  new int[] {0, 37, 10, 5, 2, 50}},					//approval2, question3, slider2
									  
									 new int[][] {new int[] {37, 45, 10},								//approval2, question4, slider1
									  new int[] {5, 45, 35}},								//approval2, question4, slider2
									  
									 new int[][] {new int[] {10, 15, 30},								//approval2, question5, slider1
									  new int[] {10, 45, 5}}};							//approval2, question5, slider2
									  
	/// <summary>
	/// Approval points for the third group. For the correct question-3 pair (1, 5) this gives 50 +
	/// 15 = 65. Together with the two tables above, the total is (77 + 62 + 65) / 3 = 68 after
	/// integer division.
	/// </summary>
	public int[][][] approval3Vals = new int[][][] {	new int[][] {new int[] {30, 37, 40, 37, 5},						//approval3, question1, slider1
									  new int[] {0, 5, 20, 30, 5}},						//approval3, question1, slider2
									  
									 new int[][] {new int[] {0, 0, 32, 35, 25},						//approval3, question2, slider1
									  new int[] {0, 0, 25, 37, 42, 45, 0}},				//approval3, question2, slider2
									  
									 new int[][] {new int[] {30, 50, 25, 0, 0, 0},					//approval3, question3, slider1
									  new int[] {10, 25, 25, 35, 25, 15}},				//approval3, question3, slider2
									  
									 new int[][] {new int[] {0, 30, 45},								//approval3, question4, slider1
									  new int[] {40, 10, 35}},							//approval3, question4, slider2
									  
									 new int[][] {new int[] {40, 10, 5},								//approval3, question5, slider1
									  new int[] {5, 45, 5}}};
	  
	/// <summary>
	/// Replaces the three empty question-text arrays with five entries each. Their order has to
	/// match the outer order of every table above, because one question index is used for all of
	/// them.
	/// </summary>
	public void Start () {
	
	mainQuestionArray = new UnityScript.Lang.Array(new string[] {"First order of business:  How will we arrange the property rights?", "Next on the agenda, who has access to the commonly-owned land in the community forest and who will make day-to-day decisions for specific situations?", "Next up, harvesting rules and usage fees.", "Next, we need to figure out how we will monitor harvesting and what sanctions will be applied to violators of the harvesting laws.", "Finally, how will we resolve conflicts when they arise?  And if we need to revise the rules in the future, how shall we do so?"});
								
	question1Array = new UnityScript.Lang.Array(new string[] {"To what extent should the forest be owned by the community or the national government?", 
								"Who should have access to the commonly-owned land in the community forest?  80 hectares will be assigned to each family that has lived here for at least __ years.",
								"What percentage of large trees on a family plot may be cut down each year?",
								"How shall we monitor to make sure everyone is following the harvesting and other rules for managing the land sustainably?",
								"How should we resolve conflicts that arise among landowners?"});
								
	question2Array = new UnityScript.Lang.Array(new string[] {"To what extent should the forest be owned according to private property (with rights to buy, sell, divide and combine properties at will) versus property held in common by the community?",
								"A seven-member Community Forestry Council will make the day-to-day decisions applying these rules to specific situations.  Who gets to run for and elect the Council?",
								"How much must each household contribute to the Community Forestry Council each year for operating expenses?",
								"What sanctions should be applied to those who overharvest or break other land management rules?",
								"What percentage of qualified voters is required to change any of the above rules governing the operation of the Community Forestry Council?"});
	}									 
	
	public void Update () {
	}
}
