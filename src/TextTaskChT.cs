/// <summary>
/// Traditional Chinese counterpart of the task descriptions. For each task id it writes a sentence
/// into the inherited returnString, inserting the number p and, for tasks 2, 9 and 12, a side name
/// from GetNation. Case ids and their use of p line up one for one with the Simplified table, so
/// the two can be compared case by case. Unknown ids store "none".
/// </summary>
public class TextTaskChT : TextBase2, InterfaceTranslate2
{
    /// <summary>
    /// The caller must read GetReturnString after this call and before the next one, because every
    /// call replaces the stored text.
    /// </summary>
    public void GetText(int id, int p)
	{
		switch (id)
		{
		case 1:
			returnString = "使用炸彈消滅"+p+"個單位"; 
			break;
		case 2:
			// The side name comes from Main.location at call time; at locations 1–3 this case
			// always requests id 133.
			returnString = GetNation(2)+"取得勝利";
			break;
		case 3:
			returnString = "外星人取得勝利";
			break;
		case 4:
			returnString = "外星人軍隊需要消滅"+p+"個單位";
			break;
		case 5:
			returnString = "傳送 "+p+"個單位"; 
			break;
		case 6:
			returnString = "使用任意武器或軍隊消滅 "+p+" 個單位";
			break;
        case 7:
			returnString = "戰鬥結束時，全部死亡";
			break;
        case 8:
			returnString = "使用砲塔殺死"+p+"個單位";
			break;
        case 9:
			// Unlike case 12, this case asks GetNation for n 1, so location 2 requests id 134
			// instead of 132.
			returnString = GetNation(1)+"以不少於"+p+"個單位取得勝利";
			break;
        case 10:
			returnString = "外星人需在近戰中消滅"+p+"個單位";
			break;
        case 11:
			returnString = "外星人需在遠攻中消滅"+p+"個單位";
			break;
        case 12:
			returnString = GetNation(2)+"以不少於"+p+"個單位取得勝利";
			break;
        case 13:
			returnString = "在海灘上消滅"+p+"藍方個單位";
			break;
        case 14:
			returnString = "在"+p+" 秒內結束戰鬥";
			break;
        case 15:
			// Task 15 gets empty text, which is distinct from the "none" that unknown ids get.
			returnString = "";
			break;
        case 16:
			returnString = "軍隊在"+p+"秒內避免相遇";
			break;
        case 17:
			returnString = "在傳送後消滅"+p+"個單位";
			break;
		case 18:
			returnString = "野獸必須消滅"+p+"個單位";
			break;
		case 19:
			returnString = "突變體必須消滅"+p+"個單位";
			break;
		case 20:
			returnString = "傳送後通過地雷殺死"+p+"個單位";
			break;
		case 21:
			returnString = "傳送後通過砲塔殺死"+p+"個單位";
			break;
        case 22:
			returnString = "雙方軍隊必須在相遇前死亡";
			break;
        case 23:
			returnString = "外星人必須在"+p+"秒內戰鬥";
			break;
		 case 24:
			returnString = "通過特斯拉消滅"+p+"個單位";
			break;
		case 25:
			returnString = "催眠"+p+" 個單位";
			break;
		case 26:
			returnString = "消滅催眠狀態下的"+p+"個單位";
			break;
		case 27:
			returnString = "捕獲"+p+"個單位";
			break;
		case 28:
			returnString = "在傳送後捕獲"+p+"個單位";
			break;
		case 29:
			returnString = "製造"+p+"個個殭屍";
			break;
		case 30:
			returnString = "通過砲塔消滅"+p+"個殭屍";
			break;
		case 31:
			returnString = "外星人需要通過近戰消滅 "+p+" 個殭屍";
			break;
		case 32:
			returnString = "殭屍取得勝利";
			break;
		case 33:
			returnString = "捕獲"+p+"個殭屍";
			break;
		case 34:
			returnString = "傳送 "+p+" 個殭屍";
			break;
		case 35:
			returnString = "催眠 "+p+" 個殭屍";
			break;
		case 36:
			returnString = "殭屍以不少於"+p+"個取得勝利";
			break;
		case 37:
			returnString = "外星人以不少於"+p+"個取得勝利";
			break;
		case 38:
			returnString = "每個士兵都應該死在海邊";
			break;
		case 39:
			returnString = "消滅"+p+"個殭屍";
			break;
		case 40:
			returnString = "毒藥消滅 "+p+" 個單位";
			break;
		case 41:
			returnString = "通過炸彈消滅 "+p+" 個單位";
			break;
		case 42:
			returnString = "恢復外星人"+p+"生命值";
			break;
		case 43:
			returnString = "狙擊手必須殺死"+p+"個單位";
			break;
		case 44:
			returnString = "減速時殺死"+p+"個單位";
			break;
		case 45:
			returnString = "通過旋轉砲塔消滅"+p+"個單位";
			break;
		case 46:
			returnString = "通過神風特攻隊消滅"+p+"個單位";
			break;
		case 47:
			returnString = "通過空襲消滅"+p+"個單位";
			break;
		case 48:
			returnString = "通過其它武器消滅 "+p+" 個單位";
			break;
		case 49:
			returnString = "神風特攻隊需要存活"+p+"秒";
			break;
		case 50:
			returnString = "在不使用外星人的情況下消滅"+p+"個單位";
			break;
		case 51:
			returnString = "神風特攻隊需要通過毒藥爆炸消滅"+p+" 個單位";
			break;
		case 52:
			// The 30 seconds is written into the sentence; p only supplies the unit count.
			returnString = "定時炸彈在30秒內消滅"+p+"個單位";
			break;
		case 53:
			returnString = "用毒藥感染 "+p+" 個單位";
			break;
        // Unlike the English table, this fallback drops p.
        default:
			returnString = "none";
			break;
		}
	}
}
