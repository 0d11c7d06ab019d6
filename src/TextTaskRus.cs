/*
 * Builds Russian task descriptions for game objectives from a task id and one number p. GetText
 * returns nothing and writes the result into returnString, inherited from TextBase2, so the field
 * must be read after each call. Most cases splice p into a fixed sentence, and a few ignore p.
 * Cases 2, 9 and 12 also insert a name taken from the inherited GetNation. Ids without a case
 * produce "NONE: " followed by p.
 */
using UnityEngine;

/// <summary>
/// Implements InterfaceTranslate2 through the two-argument GetText below. TextBase2 supplies both
/// returnString and the GetNation lookup that the nation-based cases call.
/// </summary>
public class TextTaskRus : TextBase2, InterfaceTranslate2 {
    /// <summary>
    /// p is appended by string concatenation, which writes the int in decimal; a negative p keeps
    /// its minus sign. For example, GetText(1, 3) leaves "Убить 3 юнитов с помощью мин" in
    /// returnString. The surrounding words are fixed, so the noun form stays the same whatever p
    /// is.
    /// </summary>
    public void GetText(int id, int p)
    {
        switch (id)
        {
            case 1:
                returnString = "Убить " + p + " юнитов с помощью мин";
                break;
            // Case 2 ignores p and builds "Победа " followed by whatever GetNation(2) returns.
            // Cases 3, 7, 22, 32 and 38 also ignore p, but return fully fixed sentences.
            case 2:
                returnString = "Победа " + GetNation(2);
                break;
            case 3:
                returnString = "Победа пришельцев";
                break;
            case 4:
                returnString = "Армия пришельцев должна убить " + p + " юнитов";
                break;
            case 5:
                returnString = "Телепортировать " + p + " юнитов";
                break;
            case 6:
                returnString = "Убить " + p + " используя любое оружие";
                break;
            case 7:
                returnString = "Все должны умереть";
                break;
            case 8:
                returnString = "Убить " + p + " юнитов используя туррель";
                break;
            // Cases 9 and 12 combine a nation name with p as the required winning margin.
            // GetText(9, 4) yields "Победа ", then the result of GetNation(1), then " с
            // преимуществом в 4". Case 12 does the same with GetNation(2).
            case 9:
                returnString = "Победа " + GetNation(1) + " с преимуществом в " + p;
                break;
            case 10:
                returnString = "Пришельцы ближнего боя должны убить " + p + " юнитов";
                break;
            case 11:
                returnString = "Пришельцы дальнего боя должны убить " + p + " юнитов";
                break;
            case 12:
                returnString = "Победа " + GetNation(2) + " с преимуществом в " + p;
                break;
            case 13:
                returnString = "Убить " + p + " синих на пляже";
                break;
            // Cases 14 to 16, 23 and 49 treat p as a number of seconds, and case 42 treats it as
            // an amount of health restored. The remaining cases that use p treat it as a count of
            // units, zombies or kills.
            case 14:
                returnString = "Закончить сражение за " + p + " секунд";
                break;
            case 15:
                returnString = "Битва должна продолжаться более " + p + " секунд";
                break;
            case 16:
                returnString = "Армии не должны встретиться в течении " + p + " секунд";
                break;
            case 17:
                returnString = "Убить " + p + " юнитов после телепортации";
                break;
            case 18:
                returnString = "Звери должны убить " + p + " юнитов";
                break;
            case 19:
                returnString = "Мутанты должны убить " + p + " юнитов";
                break;
            case 20:
                returnString = "Убить " + p + " юнитов минами после телепортации";
                break;
            case 21:
                returnString = "Убить " + p + "  юнитов турелями после телепортации";
                break;
            case 22:
                returnString = "Армии не должны встретиться";
                break;
            case 23:
                returnString = "Пришельцы должны сражаться в течении " + p + " секунд";
                break;
            case 24:
                returnString = "Убить " + p + " юнитов используя тесла";
                break;
            case 25:
                returnString = "Под гипноз должно попасть " + p + " юнитов";
                break;
            case 26:
                returnString = "Убить " + p + " юнитов в состоянии гипноза";
                break;
            case 27:
                returnString = "Утащить " + p + " юнитов";
                break;
            case 28:
                returnString = "Утащить " + p + " юнитов после телепортации";
                break;
            case 29:
                returnString = "Создать " + p + " зомби";
                break;
            case 30:
                returnString = "Убить " + p + " зомби с помощью турелей";
                break;
            case 31:
                returnString = "Армия пришельцев должна убить " + p + " зомби";
                break;
            case 32:
                returnString = "Победа зомби";
                break;
            case 33:
                returnString = "Утащить " + p + " зомби";
                break;
            case 34:
                returnString = "Телепортировать " + p + " зомби";
                break;
            case 35:
                returnString = "Под гипноз должно попасть " + p + " зомби";
                break;
            case 36:
                returnString = "Победа зомби с преимуществом в " + p;
                break;
            case 37:
                returnString = "Победа пришельцев с преимуществом в " + p;
                break;
            case 38:
                returnString = "Никто не должен умереть вне пляжа";
                break;
            case 39:
                returnString = "Убить " + p + " зомби";
                break;
            case 40:
                returnString = "От яда должно умереть " + p + " юнитов";
                break;
            case 41:
                returnString = "Убить " + p + " юнитов с помощью бомб";
                break;
            case 42:
                returnString = "Восполнить " + p + " здоровья пришельцам";
                break;
            case 43:
                returnString = "Снайперы должны убить " + p + " юнитов";
                break;
            case 44:
                returnString = "Убить " + p + " юнитов во время замедления";
                break;
            case 45:
                returnString = "Убить " + p + " юнитов используя шарнирную турель";
                break;
            case 46:
                returnString = "Камикадзе должны убить " + p + " юнитов";
                break;
            case 47:
                returnString = "Воздушный удар должен убить " + p + " юнитов";
                break;
            case 48:
                returnString = "Убить " + p + " отравленных юнитов другим оружием";
                break;
            case 49:
                returnString = "Камикадзе должны бегать в течении " + p + " секунд";
                break;
            case 50:
                returnString = "Убить " + p + " юнитов не используя войска";
                break;
            case 51:
                returnString = "Камикадзе взорвавшиеся от яда должны убить " + p + " юнитов";
                break;
            // The 30 in this text is part of the literal, so only the kill count comes from p.
            // Changing the timer value shown here means editing the string itself.
            case 52:
                returnString = "Бомбы с таймерами в 30 секунд должны убить " + p + " юнитов";
                break;
            case 53:
                returnString = "Заразить ядом " + p + " юнитов";
                break;
            // Ids with no case still show p, so GetText(99, 5) stores "NONE: 5". The number stays
            // visible even when the sentence is missing.
            default:
                returnString = "NONE: " + p;
                break;
        }
    }
}
