/// <summary>
/// Traditional Chinese labels, hints and descriptions by id, with the same ids as TextMainEn. The result is
/// read through GetReturnString after the call.
/// </summary>
public class TextMainChT : TextBase, InterfaceTranslate
{
    /// <summary>
    /// Looks up the Traditional Chinese string for a text id in one switch and stores it in the
    /// shared returnString field, so every call overwrites the previous result and the caller must
    /// read it before the next call. Ids without a case take the default and give "none": for
    /// example 0, ids 109 to 128, or any id above 134.
    /// </summary>
    public void GetText(int id)
	{
		switch (id)
		{
		// Ids 1 to 5 are weapon names taken from WikiBase's title table rather than slot order:
		// Mine (key index 0) reads 2, Enemy1 reads 1, Enemy2 reads 5, Portal reads 3 and Turret1
		// reads 4.
		case 1:
			returnString = "外星近戰士兵";
			break;
		case 2:
			returnString = "地雷";
			break;
		case 3:
			returnString = "傳送門";
			break;
		case 4:
			returnString = "砲塔";
			break;
		case 5:
			returnString = "外星遠攻士兵";
			break;
		case 6:
			returnString = "任務";
			break;
		// TabSetupObj shows gMain(7 + type1) as the first parameter title, giving 7 for an angle
		// (type 0) and 8 for a delay (type 1). The second title is 8, except that the mortar
		// leaves it empty.
		case 7:
			returnString = "角度";
			break;
		case 8:
			returnString = "延遲";
			break;
		case 9:
			returnString = "存檔";
			break;
		// For a new weapon, RewardSlot's tooltip is 10, a line break and then 38. Every other
		// reward shows 11 on its own.
		case 10:
			returnString = "你解鎖了新武器";
			break;
		case 11:
			returnString = "最大數量已增加";
			break;
		// WikiBase's titles give 12 to Zombie, 13 to ZombieTurret, 14 to Tesla, 15 to Hypno and 16
		// to Ufo.
		case 12:
			returnString = "殭屍";
			break;
		case 13:
			returnString = "感染弩";
			break;
		case 14:
			returnString = "特斯拉";
			break;
		case 15:
			returnString = "催眠塔";
			break;
		case 16:
			returnString = "飛碟";
			break;
		case 17:
			returnString = "已解鎖新關卡";
			break;
		// 18 is the title WinTab writes when it spawns after a location's tasks are done.
		case 18:
			returnString = "所有目標已完成";
			break;
		case 19:
			returnString = "暫停";
			break;
		// Each \n in these strings turns into a line break in the field that displays it, and the
		// spaces around it remain part of the text.
		case 20:
			returnString = "你好，外星指揮官。 \n 我來為你講解遊戲的基本概念。 \n 維京人對陣盎格魯-撒克遜人，應該會很有趣。";
			break;
		case 21:
			returnString = "左側顯示的是目前的目標";
			break;
		case 22:
			returnString = "點擊地雷 \n 你的武器庫位於螢幕底部";
			break;
		case 23:
			returnString = "不錯 \n 現在開始戰鬥吧，點擊螢幕左側的按鈕";
			break;
		case 24:
			returnString = "停止戰鬥吧 \n 點擊螢幕左側的按鈕";
			break;
		case 25:
			returnString = "很好，你解鎖了外星近戰士兵 \n \n 現在移除地雷：右鍵點擊場地上的地雷，或右鍵點擊它的欄位 ";
			break;
		case 26:
			returnString = "加入外星近戰士兵，以完成下一個目標";
			break;
		case 27:
			returnString = "好，來看看會發生什麼 \n 開始戰鬥！";
			break;
		case 28:
			returnString = "在這裡可以儲存目前的武器配置";
			break;
		case 29:
			returnString = "點擊砲塔可以設定一些參數";
			break;
		case 30:
			returnString = "點擊繼續";
			break;
		case 31:
			returnString = "點擊將地雷加入場地 \n \n 在選定區域內建造";
			break;
		case 32:
			returnString = "指揮官，軍隊的布陣已經改變";
			break;
		case 33:
			returnString = "試試其他組合，例如把外星人放在一起";
			break;
		case 34:
			returnString = "幹得好，指揮官，繼續保持！ \n\n試試用滑鼠右鍵旋轉鏡頭";
			break;
		case 35:
			returnString = "你可以儲存組合，但軍隊布陣改變後，為避免衝突，這些組合將被刪除。";
			break;
		case 36:
			returnString = "傳送門由兩個部分組成。 \n 先指定入口位置，再指定單位的出口位置";
			break;
		case 37:
			returnString = "你可以開始新關卡，也可以繼續目前的關卡，但要當心，艦長，前方是最艱難的目標";
			break;
		case 38:
			returnString = "點擊了解更多";
			break;
		case 39:
			returnString = "繼續";
			break;
		case 40:
			returnString = "離開";
			break;
		case 41:
			returnString = "選擇語言";
			break;
		case 42:
			returnString = "開始遊戲";
			break;
		case 43:
			returnString = "模擬結束";
			break;
		case 44:
			returnString = "清空場地";
			break;
		case 45:
			returnString = "新武器";
			break;
		case 46:
			returnString = "數量增加";
			break;
		case 47:
			returnString = "新關卡";
			break;
		case 48:
			returnString = "勝利";
			break;
		case 49:
			returnString = "下一個獎勵";
			break;
		// 50 to 59 name the location 2 weapons. WikiBase's keys list Turret2 before SlowArea but
		// map them to 56 and 55 respectively.
		case 50:
			returnString = "野獸";
			break;
		case 51:
			returnString = "毒區";
			break;
		case 52:
			returnString = "定時炸彈";
			break;
		case 53:
			returnString = "治療區";
			break;
		case 54:
			returnString = "狙擊手";
			break;
		case 55:
			returnString = "減速區";
			break;
		case 56:
			returnString = "旋轉砲塔";
			break;
		case 57:
			returnString = "神風特攻隊";
			break;
		case 58:
			returnString = "空襲";
			break;
		case 59:
			returnString = "熔岩突變體";
			break;
		case 60:
			returnString = "音效";
			break;
		case 61:
			returnString = "音樂";
			break;
		case 62:
			returnString = "繼續遊戲";
			break;
		case 63:
			returnString = "返回地圖";
			break;
		case 64:
			returnString = "設定";
			break;
		// WikiBase.Init writes 65 into the wiki tab's name text.
		case 65:
			returnString = "百科";
			break;
		// 66 to 85 are weapon descriptions, id 66 + i for WikiBase key i. Wiki page 16 resolves to
		// weaponLocation2[5], SlowArea, key index 16, so it reads title 55 and description 82.
		case 66:
			returnString = "對踩中地雷的單位造成毀滅性傷害。引爆時迸射的彈片還會對半徑五公尺內的所有生物造成傷害。";
			break;
		case 67:
			returnString = "近戰外星人配備雷射劍和輕型護甲，這使他們成為機動靈活又危險的武器。";
			break;
		case 68:
			returnString = "外星人配備爆能槍，其精準度足以將敵人牽制在中等距離。這支部隊的缺點是護甲薄弱，在近戰中極為無助。";
			break;
		case 69:
			returnString = "瞬間將單位從一點移動到另一點，不會對生命造成任何損害。";
			break;
		case 70:
			returnString = "遠程武器，可同時從兩支槍管發射能量團。能量電池可在不充電的情況下連續射擊十次。 \n 調整：攻擊前的延遲和射擊角度";
			break;
		case 71:
			returnString = "電能武器，對攻擊半徑內的所有生物造成中等傷害。";
			break;
		case 72:
			returnString = "使生物的中樞神經系統在五秒內無法正常運作，讓牠們成為敵人的活靶子。";
			break;
		case 73:
			returnString = "外星飛船，配備強力光束，可在三秒內帶走任何重量不超過八百磅的物體。 \n 調整：抵達前的時間。";
			break;
		case 74:
			returnString = "注射的病毒能瞬間改變生物體的遺傳密碼，將其變成嗜血的殭屍，只剩下一個目標——殺戮。 \n 調整：射擊角度";
			break;
		case 75:
			returnString = "這種殭屍智力極高，機動性強。在安杜林的實驗室中培育而成，專門用於娛樂。";
			break;
		case 76:
			returnString = "這種嗜血生物棲息在距離地球數百光年之外。強壯的爪子能對沒有防護的生物造成嚴重傷害，而覆蓋著鈦層的皮膚則保護牠們免受傷害。";
			break;
		case 77:
			returnString = "感染範圍內的所有生物。進入體內的毒藥會破壞全身的細胞，直到生物死亡。";
			break;
		case 78:
			returnString = "由內建計時器觸發的引爆將產生強烈的爆炸，對半徑十公尺內造成傷害。 \n 調整：引爆前的時間";
			break;
		case 79:
			returnString = "肉眼看不見的治療射線只能治癒外星人，因為該系統只針對一種特殊的遺傳密碼進行設定。";
			break;
		case 80:
			returnString = "狙擊步槍讓這種單位能夠在遠距離進行精確射擊。缺點是機動性差且沒有護甲。";
			break;
		case 81:
			returnString = "射擊範圍很廣的遠程武器。幾秒內便會打光容量為30發的整個彈匣。 \n 調整：攻擊前的延遲和射擊角度";
			break;
		case 82:
			returnString = "磁場束縛肌肉，從而使移動速度減半。";
			break;
		case 83:
			returnString = "渾身綁滿炸藥、並經手術消除了對死亡恐懼的生物，與敵人稍有接觸就會爆炸。";
			break;
		case 84:
			returnString = "由五枚炸彈組成的空襲。對所有生物造成毀滅性傷害。 \n 調整：投彈方向";
			break;
		case 85:
			returnString = "來自火焰星球、在火山口中培育而成的熾熱突變體，在近戰中能造成可怕的傷害，同時擁有大量生命值。";
			break;
		case 86:
			returnString = "資訊";
			break;
		case 87:
			returnString = "地點";
			break;
		case 88:
			returnString = "目標已完成";
			break;
		case 89:
			returnString = "螢幕解析度";
			break;
		case 90:
			returnString = "畫面品質";
			break;
		case 91:
			returnString = "全螢幕";
			break;
		case 92:
			returnString = "離開遊戲";
			break;
		case 93:
			returnString = "載入中";
			break;
		case 94:
			returnString = "地點";
			break;
		case 95:
			returnString = "沙盒";
			break;
		case 96:
			returnString = "開始";
			break;
		case 97:
			returnString = "莫爾登戰役";
			break;
		case 98:
			returnString = "史達林格勒戰役";
			break;
		case 99:
			returnString = "莫爾登戰役於991年8月11日發生在英格蘭艾塞克斯郡莫爾登附近的黑水河畔，時值「決策無方者」埃塞爾雷德在位。伯爵比爾特諾斯與麾下親兵率領英格蘭人抵抗維京人的入侵。戰役以盎格魯-撒克遜人的失敗告終。 ";
			break;
		case 100:
			returnString = "史達林格勒戰役（1942年7月17日－1943年2月2日）是第二次世界大戰中規模最大的對決，德國及其盟友與蘇聯為爭奪俄羅斯南部城市史達林格勒的控制權而交戰。";
			break;
		case 101:
			returnString = "套用";
			break;
		case 102:
			returnString = "入侵的時候到了！ \n點擊世界地圖上第一關的圖示！";
			break;
		case 103:
			returnString = "太好了，我們的科學部門為下一次入侵打開了傳送門！這次我們將前往20世紀！";
			break;
		case 104:
			returnString = "派對還在繼續！我收到了好消息，我們可以參加一場新的戰鬥了！";
			break;
		case 105:
			returnString = "該地點正在開發中！請關注更新，我們會盡快加入這個地點！";
			break;
		// WikiBase shows 106 as the title of any weapon whose wikiWeapon save is not 1. It also
		// returns 106 for a key missing from its table.
		case 106:
			returnString = "???";
			break;
		case 107:
			returnString = "輸入名稱...";
			break;
		case 108:
			returnString = "空";
			break;
		case 129:
			returnString = "高";
			break;
		case 130:
			returnString = "中";
			break;
		case 131:
			returnString = "低";
			break;
		// 132–134 are read by TextBase2.GetNation as side names.
		case 132:
			returnString = "紅方";
			break;
		case 133:
			returnString = "藍方";
			break;
		case 134:
			returnString = "綠方";
			break;
		default:
			returnString = "none";
			break;
		}
	}
}
