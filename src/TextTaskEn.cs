/*
 * Produces English task sentences from a task id and a number p, and leaves each result in the
 * inherited returnString for the caller to read with GetReturnString. Most sentences take p by
 * concatenation as a unit count, hit points, a margin or a number of seconds. Tasks 2, 9 and 12
 * also pull a side name from GetNation, so their text follows Main.location. Ids with no case
 * produce "NONE: " followed by p, so the value still shows when an id is wrong.
 */
using UnityEngine;

/// <summary>
/// Shares case ids 1–53 with the two Chinese task tables, so one id describes the same task in each
/// language.
/// </summary>
public class TextTaskEn : TextBase2, InterfaceTranslate2 {
    public void GetText(int id, int p)
    {
        // Each case assigns once and breaks, so only the matching sentence is kept.
        switch (id)
        {
            case 1:
                returnString = "Kill\u00A0" + p + "\u00A0units\u00A0using\u00A0mines";
                break;
            case 2:
                // This case also uses non-breaking spaces. When Main.location is outside 1–3,
                // GetNation returns "error" and this case stores "Victory of the error".
                returnString = "Victory\u00A0of\u00A0the\u00A0" + GetNation(2);
                break;
            case 3:
                returnString = "Victory of the aliens";
                break;
            case 4:
                returnString = "Alien army should kill " + p + " units";
                break;
            case 5:
                returnString = "Teleport " + p + " units";
                break;
            case 6:
                returnString = "Kill " + p + " units using any weapons or troops";
                break;
            case 7:
                returnString = "All must die at the end of the battle";
                break;
            case 8:
                returnString = "Kill " + p + " units using turret";
                break;
            case 9:
                // p is appended after the word margin with nothing following. At location 2,
                // GetText(9, 2) stores "Victory of the " + gMain(134) + " by a margin 2".
                returnString = "Victory of the " + GetNation(1) + " by a margin " + p;
                break;
            case 10:
                returnString = "Alien melee should kill " + p + " units";
                break;
            case 11:
                returnString = "Alien range should kill " + p + " units";
                break;
            case 12:
                returnString = "Victory of the " + GetNation(2) + " by a margin " + p;
                break;
            case 13:
                returnString = "Kill " + p + " blue on the coast";
                break;
            case 14:
                returnString = "End the battle in " + p + " seconds";
                break;
            case 15:
                // Unlike the Chinese tables, which store an empty string for task 15, this case
                // builds a sentence with p.
                returnString = "The battle must go on for more than " + p + " seconds";
                break;
            case 16:
                // The two spaces before "seconds" are part of the stored text.
                returnString = "Armies should not meet during " + p + "  seconds";
                break;
            case 17:
                returnString = "Kill " + p + " units after teleporting";
                break;
            case 18:
                returnString = "Beasts should kill " + p + " units";
                break;
            case 19:
                returnString = "Lava Mutants should kill " + p + " units";
                break;
            case 20:
                returnString = "Kill " + p + " units via mines after teleporting";
                break;
            case 21:
                returnString = "Kill " + p + " units via turret after teleporting";
                break;
            case 22:
                returnString = "Armies must die before the meet";
                break;
            case 23:
                returnString = "Aliens must fight during " + p + " seconds";
                break;
            case 24:
                returnString = "Kill " + p + " units via tesla";
                break;
            case 25:
                returnString = "Hypnosis " + p + " units";
                break;
            case 26:
                returnString = "Kill " + p + " units in hypnosis state";
                break;
            case 27:
                returnString = "Catch " + p + " units";
                break;
            case 28:
                returnString = "Catch " + p + " units after teleporting";
                break;
            case 29:
                returnString = "Make " + p + " zombie";
                break;
            case 30:
                returnString = "Kill " + p + " zombie via turrets";
                break;
            case 31:
                returnString = "Alien melee should kill " + p + " zombie";
                break;
            case 32:
                returnString = "Victory of the zombie";
                break;
            case 33:
                returnString = "Catch " + p + " zombie";
                break;
            case 34:
                returnString = "Teleport " + p + " zombie";
                break;
            case 35:
                returnString = "Hypnosis " + p + " zombie";
                break;
            case 36:
                returnString = "Victory of the zombie by a margin " + p;
                break;
            case 37:
                returnString = "Victory of the aliens by a margin " + p;
                break;
            case 38:
                returnString = "Everybody should die on coast";
                break;
            case 39:
                returnString = "Kill " + p + " zombie";
                break;
            case 40:
                returnString = "Poison should kill " + p + " units";
                break;
            case 41:
                returnString = "Kill " + p + " units via bombs";
                break;
            case 42:
                // Here p is an amount of health, not a count of units.
                returnString = "Heal the " + p + " hp of the aliens";
                break;
            case 43:
                returnString = "Snipers should kill " + p + " units";
                break;
            case 44:
                returnString = "Kill " + p + " units while slowing";
                break;
            case 45:
                returnString = "Kill " + p + " units via swivel turret ";
                break;
            case 46:
                returnString = "Kill " + p + " units via kamikaze";
                break;
            case 47:
                returnString = "Kill " + p + " units via air strike";
                break;
            case 48:
                // Task 48 counts poisoned units killed by a weapon other than the poison.
                returnString = "Kill " + p + " poisoned units via other weapon";
                break;
            case 49:
                returnString = "Kamikaze should life during " + p + " seconds";
                break;
            case 50:
                returnString = "Kill " + p + " units without using aliens";
                break;
            case 51:
                returnString = "Kamikaze exploded by poison should kill " + p + " units";
                break;
            case 52:
                // The 30 second timer is fixed text; p is only the kill count.
                returnString = "Bombs with set timers in 30 second should kill " + p + " units";
                break;
            case 53:
                returnString = "Infect with poison " + p + " units";
                break;
            default:
                // GetText(60, 7) stores "NONE: 7", unlike the plain "none" of the Chinese tables.
                returnString = "NONE: " + p;
                break;
        }
    }
}
