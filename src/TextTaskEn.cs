/// <summary>
/// English mission-goal captions. Each call overwrites the inherited returnString and the caller
/// reads it back through GetReturnString, so every read must follow its own GetText call. The ids
/// here must mean the same goal in TextTaskChS and TextTaskChT.
/// </summary>
public class TextTaskEn : TextBase2
{
    /// <summary>
    /// id selects the goal and p is the target count or seconds. p is inserted through
    /// int-to-string conversion, so id 4 with p = 12 gives "Kill 12 alien units", and a negative p
    /// shows with its minus sign.
    /// </summary>
    public void GetText(int id, int p)
	{
		switch (id)
		{
		case 1:
			returnString = "Kill "+p+" units with bombs";
			break;
		case 2:
			// The side name comes from GetNation, so this caption changes with Main.location, not
			// with id alone.
			returnString = GetNation(2)+" victory";
			break;
		case 3:
			returnString = "Alien victory";
			break;
		case 4:
			returnString = "Kill "+p+" alien units";
			break;
		case 5:
			returnString = "Pass "+p+" units to another point";
			break;
		case 6:
			returnString = "Kill "+p+" units with any weapon or unit";
			break;
        case 7:
			returnString = "After battle all soldiers should die";
			break;
        case 8:
			returnString = "Kill "+p+" units whit turret";
			break;
        case 9:
			// Side 1 here against side 2 in case 12. With p = 5 and a location that names side 1
			// "red", the text reads "red victory with units no less than 5".
			returnString = GetNation(1)+" victory with units no less than "+p;
			break;
        case 10:
			returnString = "Alien should kill "+p+" units in close combat";
			break;
        case 11:
			returnString = "Alien should kill "+p+" units in shooting";
			break;
        case 12:
			returnString = GetNation(2)+" victory with units no less than "+p;
			break;
        case 13:
			// Combines the count with the location-dependent name of side 1 in one sentence.
			returnString = "Kill "+p+" "+GetNation(1)+" units on the beach";
			break;
        case 14:
			returnString = "End battle before "+p+" seconds";
			break;
        case 15:
			returnString = "After battle one team should be alive";
			break;
        case 16:
			returnString = "Don\'t give alien\'s meeting during "+p+" seconds";
			break;
        case 17:
			returnString = "Kill "+p+" units after passage";
			break;
		case 18:
			returnString = "Beast must kill "+p+" units";
			break;
		case 19:
			returnString = "Mutant must kill "+p+" units";
			break;
		case 20:
			returnString = "Kill "+p+" units with mines after passaging";
			break;
		case 21:
			returnString = "Kill "+p+" units with turrets after passaging";
			break;
        case 22:
			returnString = "Don't consider meeting two armies";
			break;
        case 23:
			returnString = "Alien should fight during "+p+" seconds";
			break;
		case 24:
			returnString = "Kill "+p+" units with mines Tesla";
			break;
		case 25:
			returnString = "Launch the hypnosis "+p+" units";
			break;
		case 26:
			returnString = "Kill "+p+" hypnotized units";
			break;
		case 27:
			returnString = "Capture "+p+" units";
			break;
		case 28:
			returnString = "Capture "+p+" units after passaging";
			break;
		case 29:
			returnString = "Launch the UFO and create "+p+" zombie";
			break;
		case 30:
			returnString = "Kill "+p+" zombies with turrets";
			break;
		case 31:
			returnString = "Alien should kill "+p+" zombies with melee";
			break;
		case 32:
			returnString = "Zombie victory";
			break;
		case 33:
			returnString = "Capture "+p+" zombies";
			break;
		case 34:
			returnString = "Pass "+p;
			break;
		case 35:
			returnString = "Launch the hypnosis "+p;
			break;
		case 36:
			returnString = "Zombie victory with units no less than "+p;
			break;
		case 37:
			returnString = "Alien victory with units no less than "+p;
			break;
		case 38:
			returnString = "All soldiers should die on the beach";
			break;
		case 39:
			returnString = "Kill "+p+" zombies";
			break;
		case 40:
			returnString = "Kill "+p+" units with poison";
			break;
		case 41:
			returnString = "Kill "+p+" units with bombs";
			break;
		case 42:
			returnString = "Alien should restore "+p+" health";
			break;
		case 43:
			returnString = "The sniper should kill "+p+" units";
			break;
		case 44:
			returnString = "Kill "+p+" units immersed into slow down area";
			break;
        case 45:
			returnString = "Kill "+p+" units turret with rotation";
			break;
		case 46:
			returnString = "Kill "+p+" units with kamikaze";
			break;
		case 47:
			returnString = "Kill "+p+" units with air strike";
			break;

        //Worldwar
        case 48:
			returnString = "Kill "+p+" units with other weapon";
			break;
		case 49:
			returnString = "Kamikaze should survive "+p+" seconds";
			break;
		case 50:
			returnString = "Kill "+p+" units without alien's activation";
			break;
		case 51:
			returnString = "Kamikaze should kill "+p+" units into poison bangs";
			break;
		case 52:
			// The 30 seconds is fixed text; p only sets the unit count.
			returnString = "Bomb with timer must kill "+p+" units during 30 seconds";
			break;
        case 53:
			returnString = "Kill "+p+" units poison";
			break;
		default:
			// Any id outside 1–53 leaves "none" rather than keeping the previous caption.
			returnString = "none";
			break;
		}
	}
}
