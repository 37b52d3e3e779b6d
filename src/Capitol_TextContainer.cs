/*
 * Supplies the text, portraits and quiz data for the capitol scenes of a dialogue game. Start
 * fills the inherited journal, dialogue, portrait, quiz and quiz-response tables, all keyed by
 * journal index or by the exact speaker name string. Later calls replace dialogue entries in place
 * as the story advances. NextDialogue steps the inherited currentDialogue counter and applies the
 * lines for the stage it lands on. senateDialogue and houseDialogue restore one building's opening
 * lines and move the counter so the next step resumes that building's sequence. Portraits are set
 * only in Start.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Capitol_TextContainer : TextContainer
{
	/// <summary>
	/// Portrait textures, one per speaker. Unity exposes public Texture2D fields in the Inspector.
	/// Start copies each into imgDict under its speaker's key, so a field left unassigned puts null
	/// in that speaker's entry.
	/// </summary>
	public Texture2D biologistImg;
	public Texture2D mayorImg;
	public Texture2D repYImg;
	public Texture2D senatorAImg;
	/// <summary>
	/// Used for both the "Dante" and "Dante " keys in imgDict. Those are two separate entries
	/// because of the trailing space.
	/// </summary>
	public Texture2D danteImg;
	public Texture2D senatorCImg;
	public Texture2D senatorGImg;
	public Texture2D senatorXImg;
	public Texture2D senatorZImg;
	public Texture2D lAideXImg;	
	public Texture2D lAideZImg;

	/// <summary>
	/// Portraits for the representatives' building. Start stores them under the full
	/// "Representative ..." keys rather than the short names used in these fields.
	/// </summary>
	public Texture2D repEImg;	
	public Texture2D repWImg;
	public Texture2D repRImg;
	public Texture2D repHImg;
	public Texture2D repQImg;
	public Texture2D repTImg;
	public Texture2D lAideWImg;		

	private UnityScript.Lang.Array questArray = new UnityScript.Lang.Array(new object[] {});
	private UnityScript.Lang.Array questHArray = new UnityScript.Lang.Array(new object[] {});

	
	/// <summary>
	/// Builds every table in this order: nine journal entries, then the opening dialogue and
	/// portrait of each speaker in three groups (outside, senate, house), then the four-option
	/// quizzes with their answer arrays. The senate and house dialogue written here is the same
	/// text that senateDialogue and houseDialogue later restore, apart from the capitalisation of
	/// "Senate" in one Representative T line. Because the text is duplicated, an edit to an opening
	/// line must be made in both places, or a reset will bring back a different line than the first
	/// visit showed.
	/// </summary>
	public override void Start () 
	{
		// Each journal entry is an array whose elements are consecutive pieces of one text, split
		// at fixed points that can fall mid-sentence, with "\n\n" separating paragraphs inside a
		// piece. Adding or removing words shifts nothing automatically, so the breaks stay where
		// these element boundaries put them.
		journalDict[0] = new String[] {"After months of research, I believe I have finally figured out how to fix this mess. There are two problems. \n\n" +
			"The first is that we need new rules to govern out forest sustainably for the benefit of the community. Right now it's a free-for-all. " +
			"Everyone is in a race to take what's left from the forest before it is all gone.",
			"But after reading widely in the published research, I have made an important discovery: the famous 'tragedy of the commons' is misleading.  " +
			"According to that theory, property owned in common by large numbers of people is doomed to be overexploited.  But I have learned that many " +
			"communities around the world have put in place rules to sustainably manage their resources.",
			"We need new rules and we need them now.  But this leads to the second problem:  Dante and his thugs would do anything to prevent--"};
		
		// Entries 1 to 8 share one layout: the first element opens with the dated entry title, the
		// middle elements carry the body, and the last element begins with "My sources:". Entry 0
		// has no title or sources element and ends mid-sentence on purpose in its text.
		journalDict[1] = new String[] {"Research Journal Entry January 17 \n\n" +
			"We're Contributing to a Global Extinction Crisis \n\n" +
			"I have learned that the destruction taking place in our community is part of a much larger trend that has serious consequences for " +
			"the health of our planet. The rate of species extinction is now more than 100 times higher than the rate prior to the appearance of humans. The most important",
			"cause of extinction is habitat destruction, such as the clearing of tropical forests for agriculture. \n\n" +
			"The tropics are home to two-thirds of the world’s species, most of which live in forests. Today only half of the original forest cover remains. \n\n" +
			"Our forest is part of what scientists call the Mesoamerican hotspot. Biodiversity hotspots are species-rich areas facing",
			"imminent threats. These areas collectively contain 44% of the world’s plant species and 35% of all vertebrate species. At the current rate of habitat " +
			"destruction, we will eventually lose about 40% of the species in hotspots throughout the tropics.",
			"My sources: \n\n" +
			"Stuart L. Pimm and Peter Raven (2000) Biodiversity - Extinction by Numbers, Nature 403 (6772): 843–45; Norman Myers et al. (2000) Biodiversity Hotspots for Conservation Priorities, Nature 403: 853–58; Rodolfo Dirzo and Peter H. Raven (2003) Global State of Biodiversity and Loss, Annual Review of Environment and Resources 28: 137–67."};
		
		journalDict[2] = new String[] {"Research Journal Entry February 9 \n\n" +
			"Three-quarters of the world's forests are owned by governments. \n\n" +
			"But I have learned that almost a quarter of all forests in developing countries are 'common-property resources,' meaning they are owned in common by a community. \n\n" +
			"Many people mistakenly believe that forests must be either managed by the government",
			"or sold to private landowners. This belief stems from Garrett Hardin’s “tragedy of the commons” argument. In a famous article published in 1968, " +
			"Hardin claimed that when a resource is shared by many people, self-interest will lead to its overuse and eventual destruction. \n\n" +
			"Hardin was confusing common-property – in which a resource is jointly owned and managed – with open access, where it's every man for himself. " +
			"Open access sounds",
			"an awful lot like our forest lately. I wonder what it takes to make common-property systems work?",
			"My sources: \n\n" +
			"Garrett Hardin (1968) The Tragedy of the Commons, Science 162:1243–48; S.V. Ciriacy-Wantrup and Richard C. Bishop (1975) 'Common Property' as a Concept in Natural Resources Policy, Natural Resources Journal 15: 713–27."};
		
		journalDict[3] = new String[] {"Research Journal Entry February 10 \n\n" +
			"What makes for a successful common-property system? \n\n" +
			"I have been reviewing the research literature, and I'm finding important insights that may help our community. To ensure sustainable management, a community must put in place rules to govern use of the forest.",
			"These include: \n\n" +
			"• rules that decide who has access to the forest and when \n\n" +
			"• regulations specifying how much can be harvested \n\n" +
			"• procedures governing how rules are changed or modified.",
			"What makes for a successful common-property system? I have been reviewing the research literature, and I'm finding important insights that may help our community. \n\n" +
			"And here's a crucial finding: Those who are subject to the rules must have a hand in making them! This is the only way to ensure the legitimacy of the system.",
			"My sources: \n\n" +
			"Elinor Ostrom et al. (1999) Revisiting the Commons: Local Lessons, Global Challenges. Science 284 (278): 278–82; Arun Agrawal, Local Institutions and the Governance of Forest Commons, in Paul F. Steinberg and Stacy D. Vandeveer (eds.), Comparative Environmental Politics: Theory, Practice, and Prospects, MIT Press, 2012."};
		
		journalDict[4] = new String[] {"Research Journal Entry March 5 \n\n" +
			"A case study of community forest management in action \n\n" +
			"The research literature is filled with examples of communities that have sensible rules for governing local forests. One example is the community of Santa Catarina Ixtepeji, in the Mexican state of Oaxaca. Until 1980, the forests around this small community were under the control of a",
			"government-run timber operation.  \n\n" +
			"In the 1970s, community members demanded a greater role in forest management and eventually gained control. This occurred as part of a larger trend across Mexico favoring community forestry. The community of Ixtepeji operates a commercial timber mill that markets wood from its 15,000 hectares of production forests, which also produce profitable non-timber products such",
			"as white mushrooms and pine resin. Another 4,000 hectares are in restoration and conservation areas to protect biodiversity and water sources. \n\n" +
			"These activities are profitable! The money supports local services like roads and schools. The community has invested in equipment to sell more profitable processed wood products, while expanding" +
			" into businesses like nature tourism and bottling local spring water.\n",
			"To ensure a balance between conservation and development, major decisions concerning the forest are made by the community's general assembly in consultation with national environmental officials. " +
			"Any community member who breaks the rules faces fines or exclusion from community enterprises. Might we create something like this in our community?",
			"My sources: \n\n" +
			"Salvador Anta Fonseca, Forest Management in the Community Enterprise of Santa Catarina Ixtepeji, Oaxaca, Mexico, Rights and Resources Group, Washington, DC, 2007; Camille Antinori and David Barton" +
			" Bray (2005) Community Forest Enterprises as Entrepreneurial Firms: Economic and Institutional Perspectives from Mexico, World Development 33 (9): 1529–43."};
		
		journalDict[5] = new String[] {"Research Journal Entry March 30 \n\n" +
			"Community forestry is growing in importance due to political decentralization \n\n" +
			"Dozens of countries are experimenting with 'decentralization,' giving local governments new powers to decide how natural resources are used. This is important because local governments" +
			" are often in a better position to identify and meet the needs of local people. I recall reading in",
			"the news that lawmakers in our country are debating a proposal along these lines.  \n\n" +
			"According to my research, decentralization has been successful in some places but has caused conflict elsewhere. An example can be found in Senegal, where the forestry code of 1998 supposedly gave local councils new powers to control commercial use of their forests. But the central government didn't want to give up control, and pressured the councils to " +
			"meet unsustainable",
			"production quotas. \n\n" +
			"This shows that we can never ignore the central government when thinking about local management of forests. National policy decisions have an enormous impact on local outcomes.",
			"My sources: \n\n" +
			"Jesse C. Ribot, Arun Agrawal, and Anne M. Larson (2006) Recentralizing While Decentralizing: How National Governments World Development 34 (11): 1864–86."};
		
		journalDict[6] = new String[] {"Research Journal Entry April 14 \n\n" +
			"What exactly is a 'local community' in the context of forest management? \n\n" +
			"When designing rules for local management of forests, we must define what we mean by “local.” Is a man local according to his birthplace, where he lives now, his proximity to the forest boundary, or how much he relies on the forest? My research suggests that different definitions may be needed",
			"in different circumstances.  \n\n" +
			"Local communities are not homogenous. There is often considerable diversity in race, ethnicity, religion, and economic standing. Research shows that the poor often rely more on forest commons, and may have a special interest in sustaining the forest as a hedge against unemployment. Wealthier and more politically powerful community members may dominate the use of a common resource unless rules are put",
			"in place to ensure that everyone has access. \n\n" +
			"That's certainly true of this community. Dante and his men have been intimidating local people and stealing their land. Lately it seems like someone has been following me. I may need to hide out for a couple of days in the cave I discovered at the top of the waterfall.",
			"My sources: \n\n" +
			"Amy R. Poteete and Elinor Ostrom (2004) Heterogeneity, Group Size and Collective Action: The Role of Institutions in Forest Management, Development and Change 35(3): 435–61; Jean Marie Baland and Jean-Philippe Platteau (1999) The Ambiguous Impact of Inequality on Local Resource Management. World Development 27 (5): 773–88."};
		journalDict[7] = new String[] {"Research Journal Entry May 4 \n\n" +
			"Women's participation is essential in community forestry \n\n" +
			"I have learned that rural women are among those most seriously affected by deforestation. Healthy forests are necessary for traditional women's activities such as the collection of fuel wood and medicinal plants. Without adequate cooking fuel, they are less likely to boil water used for",
			"cooking and cleaning, which can affect the health of entire communities.  \n\n" +
			"Community forestry programs often discriminate against women despite evidence that women’s participation can increase their effectiveness. A case study in India shows that when forest access is limited to men, women must walk long distances to neighboring forests to gather fuel and fodder. Even in villages where women have the right to use the forest, they're often",
			"excluded from meetings where decisions are made about the rules governing forest use. \n\n" +
			"Another study from India focused on traditional village-level women’s organizations called mahila mandals, which provide a space where women can express their views and contribute to forest policy discussions. Through these organizations, many women actively monitor, protect, and manage their local forests.",
			"My sources: \n\n" +
			"Bina Agarwal (1997) Environmental Action, Gender Equity, and Women's Participation, Development and Change 28 (1): 1–44; Bina Agarwal (2000) Conceptualising Environmental Collective Action: Why Gender Matters, Cambridge Journal of Economics 24: 283-310; Kristen Bingeman (2003) Women’s Participation in Forest Management Decisions. Himalayan Research Bulletin 21(2): 53–61."};
		
		journalDict[8] = new String[] {"Research Journal Entry June 3 \n\n" +
			"Valuing the forest \n\n" +
			"A local community may have in place strong rulemaking processes, but none of this matters if they don't see the value of conservation. Some communities have a strong conservation ethic and take a long-term view. Others may be unaware of the long-term impacts of their actions or face strong financial pressures to convert",
			"forests to cropland and pasture.  \n\n" +
			"For example, in the community of Loma Alta in western Ecuador, most residents wish to clear the land and grow the profitable paja toquilla plant. They see little reason to restrict forest access or reduce short-term profits. In these settings, one promising approach is to put in place rules that allow communities to charge users (such as local water companies) for the environmental benefits provided by forested",
			"lands. \n\n" +
			"In Costa Rica, a national 'payment for ecosystem services' program pays an annual fee to farmers who plant or protect trees on their land. This popular program is funded by local water user fees, a national gasoline tax, and funds from international organizations with an interest in slowing global warming through terrestrial carbon storage.",
			"My sources: \n" +
			"Gibson, Clark C. and Becker, C. Dustin, A Lack of Institutional Demand: Why a Strong Local Community in Western Ecuador Fails to Protect its Forest, in People and Forests: Communities, Institutions, and Governance, edited by Clark C. Gibson, Margaret A. McKean, and Elinor Ostrom, MIT Press, Cambridge, 2000, pp. 135–61; Stefano Pagiola (2008) Payments for Environmental Services in Costa Rica, Ecological Economics 65 (4): 712–724."};

		// Opening lines for the speakers outside the buildings. NextDialogue replaces these keys
		// at case 2 and case 6 (all four) and at case 7 (all but Senator A).
		string[] mayorShort = new String[] {"Let's find Senator A.  He represents our region and we're old school chums.  He will help to arrange meetings with lawmakers."};
		string[] repYShort = new String[] { "Sorry, I have to take this call."};
		string[] senatorA = new String[] {
			"As the senator from your district, I would be honored to sponsor a new forestry law.  But I have only been in office for a year and " +
			"I have little influence.  I suggest you begin in the senate.  It's the building below.",
			"Senator G is my good friend and he knows how things work.  One more thing: It would be unwise to bring the biologist with you.  " +
			"My colleagues are wary of foreigners trying to influence domestic laws."
		};

		string[] biologistShort = new String[] {"This place is pretty impressive.  The mayor says he knows someone around here?"};

		// Each speaker key is written to dialogueDict and imgDict as the same literal string.
		// Renaming a speaker means changing it in both tables, in the quiz tables and in every
		// later assignment in senateDialogue, houseDialogue and NextDialogue.
		dialogueDict["Biologist"] = biologistShort;
		dialogueDict["Mayor"] = mayorShort;
		dialogueDict["Rep. Y"] = repYShort;
		dialogueDict["Senator A"] = senatorA;
		
		imgDict["Biologist"] = biologistImg;
		imgDict["Mayor"] = mayorImg;
		imgDict["Rep. Y"] = repYImg;
		imgDict["Senator A"] = senatorAImg;

		string[] dante = new String[] {"Well, what a surprise, our little villagers have come to the big city. So you think that lawmakers will listen to you, eh?  " +
			"You think you know your way around this place?  Politics is a delicate business you know.",
				"You have to understand who's connected to whom.",
				"Besides, half of these guys are on my payroll!  What, you thought my influence was limited to that pathetic little hamlet of yours? " +
			"I'm going to speak with them first.",
				"By the end of the day, they'll understand that all of this talk of empowering local communities is a romantic little joke."
		};
		
		// Aide Z's gate line is replaced at case 3 with a pointer to Senator C, and at case 4 with
		// the line that lets the player through.
		string[] lAideZ = new String[] {"This way leads to Senator Z's office.  You can't go this way without an appointment.  I suggest you speak with someone else first."};
		
		string[] senCShort = new String[] { "Sorry, I'm in a meeting right now."};
		
		string[] senGQuiz = new String[] {"Welcome, any friend of Senator A is a friend of mine.  Your community forestry law sounds like a promising idea, " +
			"and I support it.",
			"I work closely with Senator C on the Natural Resources Committee.  You might try her next."};
		
		// Aide X keeps this refusal until case 5 replaces it.
		string[] lAideX = new String[] {
			"I am sorry, but you cannot pass through here.  Senator X is not taking any appointments at this time.  I suggest you speak with other senators first."
		};
		
		// Senator Z's single line stands until case 4 swaps in the quiz sequence.
		string[] senZShort= new String[] {"I've heard about you.  Unfortunately, I'm going to need to see support from other senators before I can help you."};
		
		string[] senXQuiz = new String[] {"Where has my secretary gone?  I'm sorry but you can't be in here right now.  Try back later."};
		
		// Senate keys include the full title text, such as "Senator C - Chair, Natural Resources
		// Committee". quizDict, quizResponseDict and NextDialogue reuse those exact strings, so
		// any difference in spacing or punctuation makes a separate entry.
		dialogueDict["Dante"] = dante;
		dialogueDict["Legislative Aide Z"] = lAideZ;
		dialogueDict["Senator C - Chair, Natural Resources Committee"] = senCShort;
		dialogueDict["Senator G - Member, Natural Resources Committee"] = senGQuiz;
		dialogueDict["Legislative Aide X"] = lAideX;	
		dialogueDict["Senator Z"] = senZShort;
		dialogueDict["Senator X - President of the Senate"] = senXQuiz;
		
		imgDict["Dante"] = danteImg;
		imgDict["Legislative Aide Z"] = lAideZImg;
		imgDict["Senator C - Chair, Natural Resources Committee"] = senatorCImg;
		imgDict["Senator G - Member, Natural Resources Committee"] = senatorGImg;
		imgDict["Legislative Aide X"] = lAideXImg;	
		imgDict["Senator Z"] = senatorZImg;
		imgDict["Senator X - President of the Senate"] = senatorXImg;

		string[] danteH = new String[] {"You may have won support in the senate, but you'll never find your way through here.  Lawmaking is for people of influence.  " +
			"This is no place for you.  Give up, you'll never make it in time."};
		
		string[] lAideW = new String[] {"I don't see your name on Rep W's appointment calendar."};

		string[] repEShortH = new String[] {"You come from where?  Never heard of it."};

		// Representative H's quiz arrives only with case 10; until then this single line is the
		// whole entry.
		string[] repHQuiz = new String[] {
			"We are in a meeting right now.  Would you mind waiting outside?"
		};
		
		string[] repQQuiz = new String[] {"I'm busy at the moment"};
		
		string[] repRQuiz = new String[] {"Come back later, perhaps next week"};
		
		// The literal "quiz" element is paired with the quizDict entry under the same key, and the
		// element after it is "That's correct!". Every dialogue array in this class that contains
		// "quiz" follows that pattern. Here it is the third element, after two lines of lead-in.
		string[] repTQuiz = new String[] {"I'm surprised you found me.  They give junior lawmakers the most obscure rooms.  Senator A told me you were coming.", 
			"So when you say you want to help local communities, what do you mean by 'local'?",
			"quiz",
			"That's correct!",
			"Listen carefully: the rules of the game work differently here than in the senate.",
			"If you want to get your forestry law passed, you need the support of the Green Coalition.  These are lawmakers from 3 major regions of the country who have " +
			"formed an alliance to promote sustainability in our country.",
			"Their names are Reps Q, E, and R.  But you must move fast!"
		};
		
		// Representative W keeps this line until case 11 replaces it with the final quiz.
		string[] repWQuiz = new String[] {"How did you get in here?  I'm very busy at the moment, please come back later."
		};
		
		// The trailing space makes "Dante " a different key from "Dante". The house version of the
		// character therefore has its own dialogue and portrait entries, and the senate entry
		// stays untouched.
		dialogueDict["Dante "] = danteH;
		dialogueDict["Legislative Aide W"] = lAideW;
		dialogueDict["Representative E"] = repEShortH;
		dialogueDict["Representative H"] = repHQuiz;
		dialogueDict["Representative Q"] = repQQuiz;
		dialogueDict["Representative R"] = repRQuiz;
		dialogueDict["Representative T"] = repTQuiz;
		dialogueDict["Representative W - Speaker of the Chamber of Representatives"] = repWQuiz;
		
		imgDict["Dante "] = danteImg;
		imgDict["Legislative Aide W"] = lAideWImg;
		imgDict["Representative E"] = repEImg;
		imgDict["Representative H"] = repHImg;
		imgDict["Representative Q"] = repQImg;
		imgDict["Representative R"] = repRImg;
		imgDict["Representative T"] = repTImg;
		imgDict["Representative W - Speaker of the Chamber of Representatives"] = repWImg;

		// Each quiz is four option strings lettered A to D. quizResponseDict holds a parallel
		// four-element array under the same key whose single non-empty element, "Correct!", sits
		// at the index of the right option. Here that is index 3, option D.
		quizDict["Senator C - Chair, Natural Resources Committee"] = new String[] {
			"A. The forests will be overexploited.  It is simply not worth it for a community to leave the trees standing because they can earn more from ranching and agriculture.",
			"B. Communities are likely to do a better job of protecting forests than will the national government.  After all, they live in these forests and depend on them.",
			"C. When a community owns property in common, no one takes responsibility for it and it is doomed to be overexploited.  This is known as the \"tragedy of the commons.\"",
			"D. Many communities have shown that they are capable of governing local forests sustainably."
		};
		
		quizResponseDict ["Senator C - Chair, Natural Resources Committee"] = new String[]{
			"", "", "", "Correct!"};

		// Senator Z's answer array below has "Correct!" at index 0, matching option A.
		quizDict["Senator Z"] = new String[] {
			"A. Today species are disappearing at 100 times the rate prior to the appearance of humans.",
			"B. The rate of extinction today is roughly the same as it was in the past, but we're wiping out the most economically important species.",
			"C. Except for catastrophic events like the meteor collision that wiped out the dinosaurs, extinction does not occur naturally.",
			"D. Species extinction rates will slow as people move into cities and forests grow back."
		};
		
		quizResponseDict ["Senator Z"] = new String[]{
			"Correct!", "", "", ""};

		// Representative T's answer is option D, index 3 in the response array.
		quizDict["Representative T"] = new String[] {
			"A. The 'locals' in a community are the people who were born there.",
			"B. 'Local' people are those who live in the immediate area.",
			"C. 'Local' people are those who live nearby and depend on the forest.",
			"D. Depending on the specific case, different definitions of 'local' may need to be used. "
		};
		
		quizResponseDict ["Representative T"] = new String[]{
			"", "", "", "Correct!"};

		// Representative E's answer is option B, so "Correct!" is at index 1.
		quizDict["Representative E"] = new String[] {
			"A. There are many examples, such as Loma Alta in western Ecuador.",
			"B.  There are many examples, such as the community of Santa Catarina Ixtepeji, in the Mexican state of Oaxaca.",
			"C. There are many examples, such as the town of Julipan de la Sierra, in Colombia.",
			"D. Community forestry has not actually been tried yet, because governments have been so hostile to the idea of local control.  This is our chance to show it can be done!"
		};
		
		quizResponseDict ["Representative E"] = new String[]{
			"", "Correct!", "", ""};

		// Representative H's answer is option C, index 2 in the response array.
		quizDict["Representative H"] = new String[] {
			"A. Decentralization is a timber management system in which trees are harvested at different rates in concentric circles emanating outward from the " +
			"oldest tree in a patch of forest.",
			"B. Decentralization describes the changing relationships among local governments as they jostle for influence at the level of states and provinces.",
			"C. Decentralization is a process in which national governments give greater discretion and resources to local governments, often including " +
			"new powers to decide how natural resources are used.",
			"D. Decentralization is part of an overall system of democratic reforms, focusing specifically on the democratic election of mayors."
		};
		
		quizResponseDict ["Representative H"] = new String[]{
			"", "", "Correct!", ""};

		// Options here are short percentages. "Correct!" at index 2 selects C, which agrees with
		// the "three-quarters" figure in journal entry 2.
		quizDict["Representative W - Speaker of the Chamber of Representatives"] = new String[] {"A. 25%", "B. 52%", "C. 75%", "D. 35%"};
		
		quizResponseDict ["Representative W - Speaker of the Chamber of Representatives"] = new String[]{
			"", "", "Correct!", ""};
	}
	
	/// <summary>
	/// Overrides the base Update with an empty body, so nothing runs here on each call.
	/// </summary>
	public override void Update () 
	{

	}

	/// <summary>
	/// Restores the senate speakers' opening lines and sets the counter to 2, so the next
	/// NextDialogue call lands on case 3 and replays the senate sequence from its first step.
	/// Outside speakers, house speakers and all portraits are left as they are. Case 2's outside
	/// lines are not applied by this call.
	/// </summary>
	public override void senateDialogue(){
		// Counter sits one below the first senate case, because NextDialogue increments before it
		// switches.
		currentDialogue = 2;

		string[] dante = new String[] {"Well, what a surprise, our little villagers have come to the big city. So you think that lawmakers will listen to you, eh?  You think you know your way around this place?  Politics is a delicate business you know.",
				"You have to understand who's connected to whom.",
				"Besides, half of these guys are on my payroll!  What, you thought my influence was limited to that pathetic little hamlet of yours? I'm going to speak with them first.",
				"By the end of the day, they'll understand that all of this talk of empowering local communities is a romantic little joke."
		};
		
		string[] lAideZ = new String[] {"This way leads to Senator Z's office.  You can't go this way without an appointment.  I suggest you speak with someone else first."};
		
		string[] senCShort = new String[] { "Sorry, I'm in a meeting right now."};
		
		string[] senGQuiz = new String[] {"Welcome, any friend of Senator A is a friend of mine.  Your community forestry law sounds like a promising idea, and I support it.",
			"I work closely with Senator C on the Natural Resources Committee.  You might try her next."};
		
		string[] lAideX = new String[] {"I am sorry, but you cannot pass through here.  Senator X is not taking any appointments at this time." +
				"  I suggest you speak with other senators first."};
		
		string[] senZShort= new String[] {"I've heard about you.  Unfortunately, I'm going to need to see support from other senators before I can help you."};
		
		string[] senXQuiz = new String[] {"Where has my secretary gone?  I'm sorry but you can't be in here right now.  Try back later."};
		
		dialogueDict["Dante"] = dante;
		dialogueDict["Legislative Aide Z"] = lAideZ;
		dialogueDict["Senator C - Chair, Natural Resources Committee"] = senCShort;
		dialogueDict["Senator G - Member, Natural Resources Committee"] = senGQuiz;
		dialogueDict["Legislative Aide X"] = lAideX;	
		dialogueDict["Senator Z"] = senZShort;
		dialogueDict["Senator X - President of the Senate"] = senXQuiz;
	}

	/// <summary>
	/// Same reset for the representatives' building: restores the house opening lines and sets the
	/// counter to 7, so the next NextDialogue call lands on case 8. Case 7's outside lines are
	/// applied only when NextDialogue itself reaches 7; this call moves the counter there without
	/// them.
	/// </summary>
	public override void houseDialogue(){
		currentDialogue = 7;

		string[] danteH = new String[] {"You may have won support in the senate, but you'll never find your way through here.  Lawmaking is for people of influence.  This is no place for you.  Give up, you'll never make it in time."};
		
		string[] lAideW = new String[] {"I don't see your name on Rep W's appointment calendar."};

		string[] repEShortH = new String[] {"You come from where?  Never heard of it."};

		string[] repHQuiz = new String[] {
			"We are in a meeting right now.  Would you mind waiting outside?"
		};
		
		string[] repQQuiz = new String[] {"I'm busy at the moment"};
		
		string[] repRQuiz = new String[] {"Come back later, perhaps next week"};
		
		// Matches Start's Representative T lines except that "Senate" is capitalised here, so
		// after a reset that line reads slightly differently from the first visit.
		string[] repTQuiz = new String[] {"I'm surprised you found me.  They give junior lawmakers the most obscure rooms.  Senator A told me you were coming.", 
			"So when you say you want to help local communities, what do you mean by 'local'?",
				"quiz",
				"That's correct!",
				"Listen carefully: the rules of the game work differently here than in the Senate.",
				"If you want to get your forestry law passed, you need the support of the Green Coalition.  These are lawmakers from 3 major regions of the country who have formed an alliance to promote sustainability in our country.",
				"Their names are Reps Q, E, and R.  But you must move fast!"
		};
		
		string[] repWQuiz = new String[] {"How did you get in here?  I'm very busy at the moment, please come back later."
		};

		// The trailing-space key again, keeping the house Dante separate from the senate one.
		dialogueDict["Dante "] = danteH;
		dialogueDict["Legislative Aide W"] = lAideW;
		dialogueDict["Representative E"] = repEShortH;
		dialogueDict["Representative H"] = repHQuiz;
		dialogueDict["Representative Q"] = repQQuiz;
		dialogueDict["Representative R"] = repRQuiz;
		dialogueDict["Representative T"] = repTQuiz;
		dialogueDict["Representative W - Speaker of the Chamber of Representatives"] = repWQuiz;
	}

	/// <summary>
	/// Advances the story by one stage: increments the inherited counter, then replaces the lines
	/// for the stage it now holds. Cases 2, 6 and 7 change the speakers outside, 3 to 5 the senate
	/// and 8 to 11 the house. Each case rewrites only the keys it names, so everyone else keeps the
	/// lines from earlier stages. Example: with the counter at 4, a call makes it 5 and replaces
	/// only Senator Z, Legislative Aide X and Senator X.
	/// </summary>
	public override void NextDialogue(){
		// Incrementing first means a counter at 1 runs case 2. senateDialogue and houseDialogue
		// rely on this when they set 2 and 7.
		currentDialogue++;
		// Writes the new counter value to the Unity console on every call, including calls that
		// match no case.
		Debug.Log("Current Dialogue is: " + currentDialogue);

		// Locals declared in different case sections share the switch block's scope in C#, hence
		// distinct names such as biologistShort6 and biologistShort7; reusing a name from another
		// case will not compile. Values below 2 or above 11 match no case and leave every entry
		// unchanged.
		switch(currentDialogue){
		
		// First outside step: all four outside speakers now direct the player toward the Senate.
		case 2: 
			string[] mayorShort = new String[] {"You start in the Senate.  I'll make phone calls to help arrange meetings. "};
			string[] biologistShort = new String[] {"What do you mean I can't go inside?"};
			string[] repYShort2 = new String[] {"Yes, I know Senator G.  Always taking about rural communities.  But that's part " +
				"of the past.  We need to look to the future - and the future is in the cities.",
				"Where did you say you're from?  Excuse me, I need to take this call."};
			
			string[] senatorA = new String[] {"Begin in the Senate.  That's the southern building.  Remember, Senator G can help you."};
			dialogueDict["Biologist"] = biologistShort;
			dialogueDict["Mayor"] = mayorShort;
			dialogueDict["Rep. Y"] = repYShort2;
			dialogueDict["Senator A"] = senatorA;
			break;
		// Senator C's quiz sequence becomes active, Aide Z redirects to her, and Senator G
		// switches to a follow-up line.
		case 3:
			string[] senCQuiz = new String[] {"Senator G told me you were coming,  If you want me to trust your advice, I need to be sure that you are well versed in the " +
				"issues.",
				"So tell me, if we give communities greater power to manage local forests, which of the following do you think is most likely to happen?",
				"quiz",
				"That's correct!",
				"I would like the National Environment Agency to have some oversight over community forestry plans.",
				"Your town cares about the future, but inevitably some mayors would rather just sell off their forests and keep the tax reciepts.",
				"This modification is acceptable to you?  Terrific- then you have my support.  Talk to the head of my party, Senator Z."};
			
			string[] senGShort = new String[] {"Did you find Senator C?  My staff have told her office to expect you."};
			
			string[] lAideZ = new String[] {"Forestry? That's normally handled by the Natural Resources Committee.  I suggest you talk with Senator C.  Perhaps she will authorize your access to this part of the Senate."};
			dialogueDict["Senator C - Chair, Natural Resources Committee"] = senCQuiz;
			dialogueDict["Senator G - Member, Natural Resources Committee"] = senGShort;
			dialogueDict["Legislative Aide Z"] = lAideZ;
			break;
		// Aide Z now lets the player through and Senator Z gets the quiz, while Senators C and G
		// switch to lines confirming their support.
		case 4:
			string[] senCShort = new String[] {"You already have my support. Have you spoken with everyone?"};
			string[] senGQuiz = new String[] {"You already have my support.  Hurry!"};
			string[] lAideZNext = new String[] {"Oh! You have an appointment with Senator Z?  Here, I'll let you through."};	
			// The question is the first element, so "quiz" is at index 1 here; in most other quiz
			// arrays it comes at index 2 after a longer lead-in.
			string[] senZQuiz = new String[] {"I like nature as much as the next person, but I just got off the phone with a gentleman by the name of Dante, and he noted that extinction is a natural process that occurs in the wild anyway.  What do you say to that?",
				"quiz",
				"That's correct!",
				"It sounds like a great idea so long as one of their first projects is in my home district.  I will vote for it."
				};
			dialogueDict["Senator C - Chair, Natural Resources Committee"] = senCShort;
			dialogueDict["Senator G - Member, Natural Resources Committee"] = senGQuiz;
			dialogueDict["Legislative Aide Z"] = lAideZNext;
			dialogueDict["Senator Z"] = senZQuiz;
			break;
		// Last senate case: Aide X opens the way and Senator X's lines report the bill passing the
		// senate, pointing back to Senator A outside.
		case 5:
			string[] senZShort = new String[] {"You already have my support.  Hurry before the legislative session closes."};
			string[] lAideX = new String[] {"Senator X is available now.  Here, I'll let you through."};
			string[] senXQuiz = new String[] {"I have good news!  We have passed your foresty bill.  But you still need support from the other chamber of legislators.",
				"Share the news with Senator A outside and he will let you know what do do next."
			};
			
			dialogueDict["Senator Z"] = senZShort;
			dialogueDict["Legislative Aide X"] = lAideX;
			dialogueDict["Senator X - President of the Senate"] = senXQuiz;
			break;				
		// Outside speakers are redirected toward the Chamber of Representatives, and Senator A
		// names Representative T as the first contact.
		case 6:
			string[] biologistShort6 = new String[] {"Well done!"};
			string[] mayorShort6 = new String[] {"Let's ask my friend if he has any contacts in the Chamber of Representatives."};
			string[] repYShort = new String[] {"The Chamber of Representatives?  That's my turf.  Here's what you need to do.  Oh hold on, I need to take this call."};
			
			string[] senatorAShort6 = new String[] {"You did it!  But you need approval from the chamber of representatives as well." +
				"  Head quickly to the other building and find Representative T.  He comes from a timber-dependant community and will be a strong supporter."
			};
			dialogueDict["Biologist"] = biologistShort6;
			dialogueDict["Mayor"] = mayorShort6;
			dialogueDict["Rep. Y"] = repYShort;
			dialogueDict["Senator A"] = senatorAShort6;	
			break;
		// Only three outside speakers change here; Senator A keeps the case 6 line.
		case 7:
			string[] biologistShort7 = new String[] {"Shouldn't you be in the second chamber?  There's no time to waste."};
			string[] mayorShort7 = new String[] {"It takes approval from both chambers to pass a law."};
			string[] repYShort7 = new String[] {"Can't talk now.  There's some sort of forestry bill being debated by my colleagues."};

			dialogueDict["Biologist"] = biologistShort7;
			dialogueDict["Mayor"] = mayorShort7;
			dialogueDict["Rep. Y"] = repYShort7;
			break;
		// First house case: Representative E gets the quiz, Q and R state their conditions, T
		// switches to a reminder and H to a conditional line. Aide W and Representative W keep
		// their opening lines.
		case 8:
			string[] repEQuiz = new String[] {"Rep T explained the situation to me.",
				"Can you provide me with an example of a place where community forestry has actually worked?",
				"quiz",
				"That's correct!",
				"I like how the law includes women as decision-makers rather than relying on traditional property arrangments under marriage laws.  I'll support it."
			};
			
			string[] repHShort = new String[] {"If you can garner support from the Green Coalition then I will support your bill."};
			
			string[] repQShort = new String[] {"Let's include an anti-corruption measure in the law, requiring that all logging permits are posted in newspapers and on he internet."};
			
			string[] repRShort = new String[] {"This will promote the cause of community empowerment across the country, helping us overcome the legacy of the dictatorship.  But you must explicitly recognize the traditional land rights of the indigenous peoples.",
				"This is acceptable to you?  Then you have my full support."
			};
			
			string[] repTQuizShort = new String[] {"Did you speak with the Green Coalition?"
			};
			
			dialogueDict["Representative E"] = repEQuiz;
			dialogueDict["Representative H"] = repHShort;
			dialogueDict["Representative Q"] = repQShort;
			dialogueDict["Representative R"] = repRShort;
			dialogueDict["Representative T"] = repTQuizShort;
			break;
		// The only change is Representative E's short follow-up line; every other entry carries
		// over from case 8.
		case 9:
			string[] repEShort9 = new String[] {"Have you spoken with everyone?"
			};
			dialogueDict["Representative E"] = repEShort9;
			break;
		// Representative H's quiz becomes active and Aide W points to H before W. Q, R and T
		// switch to lines that steer toward H or W.
		case 10:
			string[] repTShort = new String[] {"Nice job gaining the support of the Green Coalition!  Did you meet with the Speaker of the Chamber, Rep. W?"
			};
			// Opens with the question, so "quiz" is the second element, as in Senator Z's
			// sequence.
			string[] repHQuiz = new String[] {"I want to be sure that you understand the big picture.  So tell me: What is  decentralization?",
				"quiz",
				"That's correct!",
				"I want language in the bill that allows us to sell carbon credits to industrialized countries under climate change treaty, earning cash for land owners who conserve trees.  You agree?  Okay, you have my support."
			};
			
			string[] repQShort10 = new String[] {"Talk with Rep. H.  We come from the same part of the country and tend to see eye-to-eye on these things."
			};

			string[] repRShort10 = new String[] {"Have you spoken with Rep. H?"
			};
			
			string[] lAideW = new String[] {"Let me give you some advice.  When they were college students, Rep W and Rep H marched side-by-side during the years of protest against the dictator.",
				"If you want Rep. W's support, first get Rep H on your side."
			};

			dialogueDict["Legislative Aide W"] = lAideW;
			dialogueDict["Representative H"] = repHQuiz;
			dialogueDict["Representative Q"] = repQShort10;
			dialogueDict["Representative R"] = repRShort10;
			dialogueDict["Representative T"] = repTShort;
			break;
		// Final case: Aide W lets the player through and Representative W gets the closing quiz.
		// Its options and the index-2 answer were set in Start under the same key. Calls after
		// this reach no case and change nothing.
		case 11:
			string[] lAideWNext = new String[] {"Senator W is available now.  Here, I'll let you through."
			};
			string[] repRShort2 = new String[] {"Where is Rep. W?"
			};

			string[] repEShort11 = new String[] {"Hurry, see if Rep. W will talk to you now."
			};
			string[] repHShort11 = new String[] {"I will call ahead to tell my friend Rep W. that you are on your way."
			};
			string[] repQShort11 = new String[] {"Quickly, meet with Rep. W!  If he supports it, the bill will surely pass."
			};
			string[] repWFinQuiz = new String[] {"By bringing this matter to the national legislature, you have demonstrated a sophisticated understanding of the fact that 'local' environmental outcomes are never truly local.",
				"They are affected by larger sets of social rules including those created by national governments.  Would you happen to know what percent of the world's forests are owned by governments?",
				"quiz",
				"That's correct!",
				"I have something to tell you... You did it!  The new Community Forestry Law has passed.  Dante?  Oh, I was never going to let him push me around.",
				"I survived 3 years in a prison cell under the dictatorship; I'm not afraid of a common thug in a suit.  My aides told me about your father's ordeal.  I have asked the judicial police to look into Dante's activities.",
				"Go now, your mayor called.  He says to meet him outside."
			};

			dialogueDict["Legislative Aide W"] = lAideWNext;
			dialogueDict["Representative R"] = repRShort2;
			dialogueDict["Representative E"] = repEShort11;
			dialogueDict["Representative H"] = repHShort11;
			dialogueDict["Representative Q"] = repQShort11;
			dialogueDict["Representative W - Speaker of the Chamber of Representatives"] = repWFinQuiz;
			break;
		}
	}
}
