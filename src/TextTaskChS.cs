/// <summary>
/// Builds task descriptions in Simplified Chinese from a task id and a number p, and writes the
/// result into the inherited returnString for the caller to read through GetReturnString. Most
/// cases splice p into the text as a count or a number of seconds. Cases 2, 9 and 12 also insert a
/// side name from GetNation, which depends on Main.location. Ids outside 1 through 53 store "none".
/// </summary>
public class TextTaskChS : TextBase2, InterfaceTranslate2
{
    /// <summary>
    /// p is joined with +, so it appears in decimal form: GetText(1, 5) stores 使用炸弹消灭5个单位. Cases
    /// whose text has no p, such as 3, 7 and 22, ignore it.
    /// </summary>
    public void GetText(int id, int p)
	{
		switch (id)
		{
		case 1:
			returnString = "使用炸弹消灭"+p+"个单位";
			break;
		case 2:
			// GetNation(2) gives gMain id 133 at locations 1–3 and "error" elsewhere, and that
			// value then starts the task text.
			returnString = GetNation(2)+"取得胜利";
			break;
		case 3:
			returnString = "外星人取得胜利";
			break;
		case 4:
			returnString = "外星人军队需要消灭"+p+"个单位";
			break;
		case 5:
			returnString = "传送 "+p+"个单位";
			break;
		case 6:
			returnString = "使用任意武器或军队消灭 "+p+" 个单位";
			break;
        case 7:
			returnString = "战斗结束时，全部死亡";
			break;
        case 8:
			returnString = "使用炮塔杀死"+p+"个单位";
			break;
        case 9:
			// GetNation(1) picks id 132 at locations 1 and 3 and id 134 at location 2. Here p is
			// the minimum number of surviving units.
			returnString = GetNation(1)+" 以不少于"+p+"个单位取得胜利";
			break;
        case 10:
			returnString = "外星人需在近战中消灭"+p+"个单位";
			break;
        case 11:
			returnString = "外星人需在远攻中消灭"+p+"个单位";
			break;
        case 12:
			returnString = GetNation(2)+" 以不少于"+p+"个单位取得胜利";
			break;
        case 13:
			returnString = "在海滩上消灭"+p+"蓝方个单位";
			break;
        case 14:
			returnString = "在"+p+" 秒内结束战斗";
			break;
        case 15:
			// Task 15 stores an empty string whatever p is.
			returnString = "";
			break;
        case 16:
			returnString = "军队在"+p+"秒内避免相遇";
			break;
        case 17:
			returnString = "在传送后消灭"+p+"个单位";
			break;
		case 18:
			returnString = "野兽必须消灭"+p+"个单位";
			break;
		case 19:
			returnString = "突变体必须消灭"+p+"个单位";
			break;
		case 20:
			returnString = "传送后通过地雷杀死"+p+"个单位";
			break;
		case 21:
			returnString = "传送后通过炮塔杀死"+p+"个单位";
			break;
        case 22:
			returnString = "双方军队必须在相遇前死亡";
			break;
        case 23:
			returnString = "外星人必须在"+p+"秒内战斗";
			break;
		 case 24:
			returnString = "通过特斯拉消灭"+p+"个单位";
			break;
		case 25:
			returnString = "催眠"+p+" 个单位";
			break;
		case 26:
			returnString = "消灭催眠状态下的"+p+"个单位";
			break;
		case 27:
			returnString = "捕获"+p+"个单位";
			break;
		case 28:
			returnString = "在传送后捕获"+p+"个单位";
			break;
		case 29:
			returnString = "制造"+p+"个个僵尸";
			break;
		case 30:
			returnString = "通过炮塔消灭"+p+"个僵尸";
			break;
		case 31:
			returnString = "外星人需要通过近战消灭 "+p+"  个僵尸";
			break;
		case 32:
			returnString = "僵尸取得胜利";
			break;
		case 33:
			returnString = "捕获"+p+"个僵尸";
			break;
		case 34:
			returnString = "传送 "+p+" 个僵尸";
			break;
		case 35:
			returnString = "催眠 "+p+" 个僵尸";
			break;
		case 36:
			returnString = "僵尸以不少于"+p+"个取得胜利";
			break;
		case 37:
			returnString = "外星人以不少于"+p+"个取得胜利";
			break;
		case 38:
			returnString = "每个士兵都应该死在海边";
			break;
		case 39:
			returnString = "消灭"+p+"个僵尸";
			break;
		case 40:
			returnString = "毒药消灭 "+p+" 个单位 ";
			break;
		case 41:
			returnString = "通过炸弹消灭 "+p+" 个单位";
			break;
		case 42:
			returnString = "恢复外星人"+p+"生命值";
			break;
		case 43:
			returnString = "狙击手必须杀死"+p+"个单位";
			break;
		case 44:
			returnString = "减速时杀死"+p+"个单位";
			break;
		case 45:
			returnString = "通过旋转炮塔消灭"+p+"个单位";
			break;
		case 46:
			returnString = "通过神风特攻队消灭"+p+"个单位";
			break;
		case 47:
			returnString = "通过空袭消灭"+p+"个单位";
			break;
		case 48:
			returnString = "通过其它武器消灭 "+p+" 个单位";
			break;
		case 49:
			returnString = "神风特攻队需要存活"+p+"秒";
			break;
		case 50:
			returnString = "在不使用外星人的情况下消灭"+p+"个单位";
			break;
		case 51:
			returnString = "神风特攻队需要通过毒药爆炸消灭"+p+" 个单位";
			break;
		case 52:
			// The 30 here is fixed in the text; p is still the kill count.
			returnString = "定时炸弹在30秒内消灭"+p+"个单位";
			break;
		case 53:
			returnString = "用毒药感染 "+p+" 个单位";
			break;
        default:
			returnString = "none";
			break;
		}
	}
}
