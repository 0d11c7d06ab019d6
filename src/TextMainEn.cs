/// <summary>
/// Maps numeric ids to fixed English interface strings: unit and weapon names, tutorial hints, menu
/// and settings labels, long descriptions and location texts. GetText returns nothing. It writes
/// the chosen string into the inherited returnString field, so a caller must call GetText and then
/// read GetReturnString before another GetText call on the same instance overwrites it. Each id
/// maps to one literal and no case reads other state, so the same id always yields the same text.
/// Ids with no case, such as 0, negatives or 109 through 128, store "none".
/// </summary>
public class TextMainEn : TextBase, InterfaceTranslate
{
    /// <summary>
    /// A single switch with a break after every assignment sets the field exactly once per call.
    /// For example, GetText(46) leaves "Increase amount" and GetText(110) leaves "none".
    /// </summary>
    public void GetText(int id)
	{
		switch (id)
		{
		// Ids 1 through 5 name placeable units and devices; more names follow at 12–16 and 50–59.
		case 1:
			returnString = "Alien soldier melee";
			break;
		case 2:
			returnString = "Mine";
			break;
		case 3:
			returnString = "Portal";
			break;
		case 4:
			returnString = "Turret";
			break;

		case 5:
			returnString = "Alien soldier range";
			break;
		// Ids 6–9 are short panel headings and the labels for turret parameters; the headings are
		// stored already in capitals.
		case 6:
			returnString = "TASKS";
			break;
		case 7:
			returnString = "Angle";
			break;
		case 8:
			returnString = "Delay";
			break;
		case 9:
			returnString = "SAVES";
			break;
		// Ids 10, 11 and 17 announce unlocks; 45–47 are shorter labels for the same three kinds.
		case 10:
			returnString = "You have opened new weapon";
			break;
		case 11:
			returnString = "Maximum amount increased";
			break;
		case 12:
			returnString = "Zombie";
			break;
		case 13:
			returnString = "Infected crossbow";
			break;
		case 14:
			returnString = "Tesla";
			break;
		case 15:
			returnString = "Hypnosis tower";
			break;
		case 16:
			returnString = "UFO";
			break;
        case 17:
			returnString = "Opened new level";
			break;
        case 18:
			returnString = "All targets is completed";
			break;
        case 19:
			returnString = "PAUSE";
			break;
        // Ids 20 through 38 are tutorial and advisor messages. The \n escapes become line breaks
        // in the stored string, and the spaces around them stay in the text.
        case 20:
			returnString = "Hello a alien commander. \n I must explain you basics concepts of game. \n Vikings against Anglo-Saxons, should fun.";
			break;
        case 21:
			returnString = "In the left you can see current targets";
			break;
        case 22:
			returnString = "Click to a mine \n Your arsenal placed in bottom screen";
			break;
        case 23:
			returnString = "Not bad \n Now let's launch a battle, click to button in left side of the screen";
			break;
        case 24:
			returnString = "Let's stop battle \n click to button in left side of the screen";
			break;
        case 25:
			// Some messages hold "\n \n" or "\n\n", which leaves an empty line between paragraphs;
			// the trailing space after "slot" is part of the string.
			returnString = "Great, you opened Alien soldier melee \n \n Now remove a mine, to do it use right click on a mine on the field or right click to the slot ";
			break;
        case 26:
			returnString = "Add Alien soldier melee to completed next target";
			break;
        case 27:
			returnString = "Well, let's see what happens \n Run a battle!";
			break;
        case 28:
			returnString = "Here you can save current sets of weapons";
			break;
        case 29:
			returnString = "Click on turret you can set some parameters";
			break;
        case 30:
			returnString = "click to continue";
			break;
        case 31:
			returnString = "Click to add a mine to field \n \n Build in selected area";
			break;
        case 32:
			returnString = "Commander, the alignment of armies has changed";
			break;
        case 33:
			returnString = "Try another combination, for example put a aliens next to each other";
			break;
        case 34:
			// Id 34 puts a blank line before a camera control hint.
			returnString = "Well done commander, keep up the good work! \n\nTry rotate the camera with the right mouse button";
			break;
        case 35:
			returnString = "You can save combinations, but after change the arrangement armies to avoid conflicts, they will be deleted.";
			break;
        case 36:
			returnString = "The portal consists of two elements. \n First enter the place of entry, then specify the exit points of the units";
			break;
       case 37:
			returnString = "You may start new level or continue pass current, but captain beware , forward will be most hard targets";
			break;
        case 38:
			returnString = "click to find out more";
			break;
		// Ids 39–42 and 62–65 are button and menu captions, kept in capitals like the headings.
		case 39:
			returnString = "CONTINUE";
			break;
		case 40:
			returnString = "EXIT";
			break;
		case 41:
			returnString = "Choose Language";
			break;
		case 42:
			returnString = "PLAY";
			break;
		// Ids 43–49 label battle results and rewards.
		case 43:
			returnString = "Simulation ended";
			break;
		case 44:
			returnString = "Clear the field";
			break;
		case 45:
			returnString = "New weapon";
			break;
		case 46:
			returnString = "Increase amount";
			break;
		case 47:
			returnString = "New level";
			break;
		case 48:
			returnString = "Victory";
			break;
		case 49:
			returnString = "NEXT REWARD";
			break;
		case 50:
			returnString = "Beast";
			break;
		case 51:
			returnString = "Poison area";
			break;
		case 52:
			returnString = "Bomb with timer";
			break;
		case 53:
			returnString = "Healing area";
			break;
		case 54:
			returnString = "Sniper";
			break;
		case 55:
			returnString = "Slow down area";
			break;
		case 56:
			returnString = "Swivel turret";
			break;
		case 57:
			returnString = "Kamikaze";
			break;
		case 58:
			returnString = "Air strike";
			break;
		case 59:
			returnString = "Lava mutant";
			break;
		// Ids 60 and 61 are lower-case audio settings labels. Ids 89–91 and 129–131 cover display
		// settings, and the second group holds the quality level names.
		case 60:
			returnString = "sfx";
			break;
		case 61:
			returnString = "music";
			break;
		case 62:
			returnString = "RESUME";
			break;
		case 63:
			returnString = "BACK TO MAP";
			break;
		case 64:
			returnString = "SETTINGS";
			break;
		case 65:
			returnString = "WIKI";
			break;
		// Ids 66 through 85 describe the units and devices named earlier, ending with the lava
		// mutant at 85. Ids 70, 73, 74, 78, 81 and 84 end with "\n Tuning:" and then list the
		// parameters that can be adjusted.
		case 66:
			returnString = "Deals crushing damage to a unit that has stepped on a mine. Shrapnel, break forth during detonation, also causes damage to all living things within a radius of five meters.";
			break;
        case 67:
			returnString = "Melee aliens are armed with laser swords and light armor, which makes them quite mobile and dangerous weapon.";
			break;
        case 68:
			returnString = "Aliens are armed with blasters, the accuracy of which allows you to keep enemies at medium distance. The flaw of this group is weak armor and extreme helplessness in melee combat.";
			break;
        case 69:
			returnString = "Instantly, without any damage to health, moves the unit from one point to another.";
			break;
        case 70:
			// The text after "Tuning:" names the same settings that are labelled Angle and Delay
			// at ids 7 and 8.
			returnString = "Weapons of remote action, firing clots of energy from two guns at once. The energy battery allows to make ten shots without recharging. \n Tuning: delay before attack and firing angle";
			break;
        case 71:
			returnString = "Electric-energy weapons that damage medium severity to all living things within the attack radius.";
			break;
        case 72:
			returnString = "Blocks the normal functioning of the central nervous system of living beings for five seconds, making them an easy target for enemies.";
			break;
        case 73:
			returnString = "An alien ship, armed with a powerful ray, that carry off any objects weighing no more than eight hundred pounds for three seconds. \n Tuning: time before arrival.";
			break;
        case 74:
			returnString = "An injection with a virus instantly changes the genetic code of a living organism, turning it into a bloodthirsty zombie with only one goal - to kill. \n Tuning: firing angle";
			break;
        case 75:
			returnString = "This type of zombie has an extremely high level of intelligence and high mobility. Grown in the laboratory on Andulin, especially for entertainment purposes.";
			break;
        case 76:
			returnString = "This type of blood-obsessed creature lives hundreds of light years from planet Earth. Powerful paws cause serious damage to unprotected creatures, and the skin covered with a titanium layer protects them from damage.";
			break;
        case 77:
			returnString = "It infects all living things in range. Poison that enters the body will destroy the cells of the whole body, until the creature dies.";
			break;
        case 78:
			returnString = "Detonation activated by the built-in timer will cause a powerful explosion, causing damage within a radius of ten meters. \n Tuning: time to detonation";
			break;
        case 79:
			returnString = "Healing, invisible to the eye rays cure only the aliens, because this system is configured only to a special kind of genetic code.";
			break;
        case 80:
			returnString = "Sniper rifle, allows this units to conduct aimed fire at long distances. The flaw include poor mobility and lack of armor.";
			break;
        case 81:
			returnString = "Remote-action weapons with a wide range. For a few seconds, spends the entire ammo with a capacity of 30 bullets. \n Tuning: delay before attack and firing angle";
			break;
        case 82:
			returnString = "The magnetic field fetter the muscles and thereby reduces the speed of movement in half.";
			break;
        case 83:
			returnString = "A creature plastered around with explosives and surgically deprived of the fear of death, the creature explodes at the slightest contact with the enemy.";
			break;
        case 84:
			returnString = "Air strike, consisting of five bombs. Causes devastating damage to all living things. \n Tuning: dropping direction";
			break;
        case 85:
			returnString = "Brought from the fiery planet, grown in the crater of the volcano itself, the red-hot mutant inflicts terrible damage in the melee and at the same time has a huge stock of health.";
			break;
		// Ids 86 through 96 mix section titles, a completion note, display settings captions and
		// main menu entries.
		case 86:
			returnString = "Information";
			break;
		case 87:
			returnString = "Locations";
			break;
		case 88:
			returnString = "target completed";
			break;
		case 89:
			returnString = "Screen resolution";
			break;
		case 90:
			returnString = "Graphics quality";
			break;
		case 91:
			returnString = "Full screen";
			break;
		case 92:
			returnString = "QUIT GAME";
			break;
		case 93:
			returnString = "loading";
			break;
		case 94:
			returnString = "Location";
			break;
		case 95:
			returnString = "SANDBOX";
			break;
		case 96:
			returnString = "START";
			break;
		// Ids 97 and 98 name locations. Ids 99 and 100 hold the matching historical summaries, and
		// 99 ends with a trailing space.
		case 97:
			returnString = "Battle of Maldon";
			break;
		case 98:
			returnString = "Battle of Stalingrad";
			break;
		case 99:
			returnString = "The Battle of Maldon took place on 11 August 991 near Maldon beside the River Blackwater in Essex, England, during the reign of Ethelred the Unready. Earl Byrhtnoth and his thegns led the English against a Viking invasion. The battle ended in an Anglo-Saxon defeat. ";
			break;
		case 100:
			returnString = "The Battle of Stalingrad (17 July 1942 – 2 February 1943) was the largest confrontation of World War II, in which Germany and its allies fought the Soviet Union for control of the city of Stalingrad in Southern Russia.";
			break;
		case 101:
			returnString = "APPLY";
			break;
		case 102:
			// Ids 102 through 105 are advisor messages about the world map and about new or
			// unavailable locations.
			returnString = "Time to invasion ! \nClick to icon first level on world map!";
			break;
		case 103:
			returnString = "Great, our science department has opened a portal for another invasion! This time we will move to the 20th century!";
			break;
		case 104:
			returnString = "The party goes on! I received good news, a new battle is available to us!";
			break;
		case 105:
			returnString = "Location in development! Please follow on updates, we will add this location soon as possible!";
			break;
		// Ids 106–108 are placeholder texts: an unknown name, an input hint and an empty slot
		// label.
		case 106:
			returnString = "???";
			break;
		case 107:
			returnString = "Enter name...";
			break;
		case 108:
			returnString = "Empty";
			break;
		// Ids 129–131 name quality levels, highest first.
		case 129:
			returnString = "high";
			break;
		case 130:
			returnString = "medium";
			break;
		case 131:
			returnString = "low";
			break;
		// Ids 132–134 are colour words; they are the same ids that TextBase2.GetNation passes to
		// gMain for side names.
		case 132:
			returnString = "red";
			break;
		case 133:
			returnString = "blue";
			break;
		case 134:
			returnString = "green";
			break;

		
		// Any id without a case stores "none" instead of leaving the previous text in place. A
		// stale string therefore never survives a bad lookup.
		default:
			returnString = "none";
			break;
		}
	}
}
