/// <summary>
/// Simplified Chinese labels, hints and descriptions by id, with the same ids as TextMainEn. The result is
/// read through GetReturnString after the call.
/// </summary>
public class TextMainChS : TextBase, InterfaceTranslate
{
    /// <summary>
    /// Maps a text id to its Simplified Chinese string through one switch that writes the shared
    /// returnString field, so each call replaces the previous result and the caller has to read it
    /// before calling again. An id with no case falls to the default and gives "none": for example
    /// 0, anything from 109 to 128, or anything above 134.
    /// </summary>
    public void GetText(int id)
	{
		switch (id)
		{
		// Ids 1 to 5 are weapon names in WikiBase's title table, not in slot order: Mine, index 0
		// of its keys, reads 2, Enemy1 reads 1, Enemy2 reads 5, Portal reads 3 and Turret1 reads
		// 4.
		case 1:
			returnString = "外星近战士兵";
			break;
		case 2:
			returnString = "地雷";
			break;
		case 3:
			returnString = "传送门";
			break;
		case 4:
			returnString = "炮塔";
			break;
		case 5:
			returnString = "外星远攻士兵";
			break;
		case 6:
			returnString = "任务";
			break;
		// TabSetupObj titles a parameter with gMain(7 + type1), so an angle (type 0) shows 7 and a
		// delay (type 1) shows 8. Its second title is 8, or empty for the mortar.
		case 7:
			returnString = "角度";
			break;
		case 8:
			returnString = "延迟";
			break;
		case 9:
			returnString = "存档";
			break;
		// RewardSlot builds the tooltip of a new weapon from 10, a line break and 38. It uses 11
		// alone for any reward that is not new.
		case 10:
			returnString = "你解锁了新武器";
			break;
		case 11:
			returnString = "最大数量已增加";
			break;
		// 12 to 16 name the last location 1 weapons in WikiBase: Zombie 12, ZombieTurret 13, Tesla
		// 14, Hypno 15 and Ufo 16.
		case 12:
			returnString = "僵尸";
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
			returnString = "飞碟";
			break;
		case 17:
			returnString = "已解锁新关卡";
			break;
		// WinTab sets 18 as its title when the final screen of a location spawns.
		case 18:
			returnString = "所有目标已完成";
			break;
		case 19:
			returnString = "暂停";
			break;
		// The \n pairs in these texts become line breaks where the text is shown, and the spaces
		// next to them stay in the string.
		case 20:
			returnString = "你好，外星指挥官。 \n 我来为你讲解游戏的基本概念。 \n 维京人对阵盎格鲁-撒克逊人，应该会很有趣。";
			break;
		case 21:
			returnString = "左侧显示的是当前目标";
			break;
		case 22:
			returnString = "点击地雷 \n 你的武器库位于屏幕底部";
			break;
		case 23:
			returnString = "不错 \n 现在开始战斗吧，点击屏幕左侧的按钮";
			break;
		case 24:
			returnString = "停止战斗吧 \n 点击屏幕左侧的按钮";
			break;
		case 25:
			returnString = "很好，你解锁了外星近战士兵 \n \n 现在移除地雷：右键点击场地上的地雷，或右键点击它的槽位 ";
			break;
		case 26:
			returnString = "添加外星近战士兵，以完成下一个目标";
			break;
		case 27:
			returnString = "好，来看看会发生什么 \n 开始战斗！";
			break;
		case 28:
			returnString = "在这里可以保存当前的武器布置";
			break;
		case 29:
			returnString = "点击炮塔可以设置一些参数";
			break;
		case 30:
			returnString = "点击继续";
			break;
		case 31:
			returnString = "点击将地雷添加到场地 \n \n 在选定区域内建造";
			break;
		case 32:
			returnString = "指挥官，军队的布阵已经改变";
			break;
		case 33:
			returnString = "试试其他组合，比如把外星人放在一起";
			break;
		case 34:
			returnString = "干得好，指挥官，继续保持！ \n\n试试用鼠标右键旋转镜头";
			break;
		case 35:
			returnString = "你可以保存组合，但军队布阵改变后，为避免冲突，这些组合将被删除。";
			break;
		case 36:
			returnString = "传送门由两个部分组成。 \n 先指定入口位置，再指定单位的出口位置";
			break;
		case 37:
			returnString = "你可以开始新关卡，也可以继续当前关卡，但要当心，舰长，前方是最艰难的目标";
			break;
		case 38:
			returnString = "点击了解更多";
			break;
		case 39:
			returnString = "继续";
			break;
		case 40:
			returnString = "退出";
			break;
		case 41:
			returnString = "选择语言";
			break;
		case 42:
			returnString = "开始游戏";
			break;
		case 43:
			returnString = "模拟结束";
			break;
		case 44:
			returnString = "清空场地";
			break;
		case 45:
			returnString = "新武器";
			break;
		case 46:
			returnString = "数量增加";
			break;
		case 47:
			returnString = "新关卡";
			break;
		case 48:
			returnString = "胜利";
			break;
		case 49:
			returnString = "下一个奖励";
			break;
		// 50 to 59 name the location 2 weapons in WikiBase's key order. That order puts Turret2
		// before SlowArea, yet its titles give Turret2 56 and SlowArea 55.
		case 50:
			returnString = "野兽";
			break;
		case 51:
			returnString = "毒区";
			break;
		case 52:
			returnString = "定时炸弹";
			break;
		case 53:
			returnString = "治疗区";
			break;
		case 54:
			returnString = "狙击手";
			break;
		case 55:
			returnString = "减速区";
			break;
		case 56:
			returnString = "旋转炮塔";
			break;
		case 57:
			returnString = "神风特攻队";
			break;
		case 58:
			returnString = "空袭";
			break;
		case 59:
			returnString = "熔岩突变体";
			break;
		case 60:
			returnString = "音效";
			break;
		case 61:
			returnString = "音乐";
			break;
		case 62:
			returnString = "继续游戏";
			break;
		case 63:
			returnString = "返回地图";
			break;
		case 64:
			returnString = "设置";
			break;
		// WikiBase.Init puts 65 on the wiki tab's name field.
		case 65:
			returnString = "百科";
			break;
		// 66 to 85 describe the weapons in WikiBase's key order, with id 66 + i for key i. Wiki
		// page 16 takes weaponLocation2[5], SlowArea, which is index 16 of those keys, so it shows
		// title 55 and description 66 + 16 = 82.
		case 66:
			returnString = "对踩中地雷的单位造成毁灭性伤害。引爆时迸射的弹片还会对半径五米内的所有生物造成伤害。";
			break;
		case 67:
			returnString = "近战外星人装备激光剑和轻型护甲，这使他们成为机动灵活又危险的武器。";
			break;
		case 68:
			returnString = "外星人装备爆能枪，其精准度足以将敌人牵制在中等距离。这支部队的缺点是护甲薄弱，在近战中极为无助。";
			break;
		case 69:
			returnString = "瞬间将单位从一点移动到另一点，不会对生命造成任何损害。";
			break;
		case 70:
			returnString = "远程武器，可同时从两支枪管发射能量团。能量电池可在不充能的情况下连续射击十次。 \n 调节：攻击前的延迟和射击角度";
			break;
		case 71:
			returnString = "电能武器，对攻击半径内的所有生物造成中等伤害。";
			break;
		case 72:
			returnString = "使生物的中枢神经系统在五秒内无法正常运作，让它们成为敌人的活靶子。";
			break;
		case 73:
			returnString = "外星飞船，配备强力光束，可在三秒内带走任何重量不超过八百磅的物体。 \n 调节：到达前的时间。";
			break;
		case 74:
			returnString = "注射的病毒能瞬间改变生物体的遗传密码，将其变成嗜血的僵尸，只剩下一个目标——杀戮。 \n 调节：射击角度";
			break;
		case 75:
			returnString = "这种僵尸智力极高，机动性强。在安杜林的实验室中培育而成，专门用于娱乐。";
			break;
		case 76:
			returnString = "这种嗜血生物栖息在距离地球数百光年之外。强壮的爪子能对没有防护的生物造成严重伤害，而覆盖着钛层的皮肤则保护它们免受伤害。";
			break;
		case 77:
			returnString = "感染范围内的所有生物。进入体内的毒药会破坏全身的细胞，直到生物死亡。";
			break;
		case 78:
			returnString = "由内置定时器触发的引爆将产生强烈的爆炸，对半径十米内造成伤害。 \n 调节：引爆前的时间";
			break;
		case 79:
			returnString = "肉眼看不见的治疗射线只能治愈外星人，因为该系统只针对一种特殊的遗传密码进行设定。";
			break;
		case 80:
			returnString = "狙击步枪让这种单位能够在远距离进行精确射击。缺点是机动性差且没有护甲。";
			break;
		case 81:
			returnString = "射击范围很广的远程武器。几秒内便会打光容量为30发的整个弹匣。 \n 调节：攻击前的延迟和射击角度";
			break;
		case 82:
			returnString = "磁场束缚肌肉，从而使移动速度减半。";
			break;
		case 83:
			returnString = "浑身绑满炸药、并经手术消除了对死亡恐惧的生物，与敌人稍有接触就会爆炸。";
			break;
		case 84:
			returnString = "由五枚炸弹组成的空袭。对所有生物造成毁灭性伤害。 \n 调节：投弹方向";
			break;
		case 85:
			returnString = "来自火焰星球、在火山口中培育而成的炽热突变体，在近战中能造成可怕的伤害，同时拥有大量生命值。";
			break;
		case 86:
			returnString = "信息";
			break;
		case 87:
			returnString = "地点";
			break;
		case 88:
			returnString = "目标已完成";
			break;
		case 89:
			returnString = "屏幕分辨率";
			break;
		case 90:
			returnString = "画面质量";
			break;
		case 91:
			returnString = "全屏";
			break;
		case 92:
			returnString = "退出游戏";
			break;
		case 93:
			returnString = "加载中";
			break;
		case 94:
			returnString = "地点";
			break;
		case 95:
			returnString = "沙盒";
			break;
		case 96:
			returnString = "开始";
			break;
		case 97:
			returnString = "莫尔登战役";
			break;
		case 98:
			returnString = "斯大林格勒战役";
			break;
		case 99:
			returnString = "莫尔登战役于991年8月11日发生在英格兰埃塞克斯郡莫尔登附近的黑水河畔，时值“决策无方者”埃塞尔雷德在位。伯爵比尔特诺斯与麾下亲兵率领英格兰人抵抗维京人的入侵。战役以盎格鲁-撒克逊人的失败告终。 ";
			break;
		case 100:
			returnString = "斯大林格勒战役（1942年7月17日－1943年2月2日）是第二次世界大战中规模最大的对决，德国及其盟友与苏联为争夺俄罗斯南部城市斯大林格勒的控制权而交战。";
			break;
		case 101:
			returnString = "应用";
			break;
		case 102:
			returnString = "入侵的时候到了！ \n点击世界地图上第一关的图标！";
			break;
		case 103:
			returnString = "太好了，我们的科学部门为下一次入侵打开了传送门！这次我们将前往20世纪！";
			break;
		case 104:
			returnString = "派对还在继续！我收到了好消息，我们可以参加一场新的战斗了！";
			break;
		case 105:
			returnString = "该地点正在开发中！请关注更新，我们会尽快加入这个地点！";
			break;
		// WikiBase uses 106 as the title of every weapon whose wikiWeapon save is not 1. It also
		// returns 106 for any key it does not list.
		case 106:
			returnString = "???";
			break;
		case 107:
			returnString = "输入名称...";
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
			returnString = "红方";
			break;
		case 133:
			returnString = "蓝方";
			break;
		case 134:
			returnString = "绿方";
			break;
		default:
			returnString = "none";
			break;
		}
	}
}
