/*
 * Holds fixed skill tables as public static arrays: SkillDatas stores nine integers per row,
 * SkillNameJp and SkillNameEn store display names, and SkillTextJp and SkillTextEn store
 * descriptions. Nothing here computes or validates; every value comes from static field
 * initializers that run once, before the class is first used. The tables are linked only by
 * position, so a caller pairing row i of one with entry i of another relies on both keeping the
 * same order. Because the arrays are public and mutable, writing any element changes it for every
 * reader for the rest of the run.
 */
using UnityEngine;

/// <summary>
/// Inherits MonoBehaviour but declares only static members, so callers read the tables through the
/// class name, as in SkillData.SkillNameEn[i], without any instance in a scene. Attaching this
/// component to an object adds no behaviour of its own.
/// </summary>
public class SkillData : MonoBehaviour {

	/// <summary>
	/// Rectangular int[,] table. C# requires every row of the initializer to have the same length
	/// as the first, so each row has nine columns, read as SkillDatas[row, column]. GetLength(0)
	/// gives the 129 rows and GetLength(1) gives 9, and an index outside those bounds throws
	/// IndexOutOfRangeException. Blank lines group rows in tens only for reading. Some rows are
	/// identical, such as indices 19 and 31, and indices 28 and 39, yet each keeps its own index.
	/// Example: SkillDatas[0, 1] is 20 and SkillDatas[0, 8] is 10000.
	/// </summary>
	public static int[,] SkillDatas = new int[,]{{4,20,1,0,3500,6,6,3,10000},
		{0,165,0,0,4500,0,3,0,0},
		{3,50,0,1,3000,17,2,0,0},
		{13,40,1,0,3500,8,6,2,10000},
		{15,25,0,7,3000,16,1,0,0},
		{11,2,0,0,3500,16,4,0,0},
		{2,40,0,0,10000,15,4,0,0},
		{2,30,1,0,10000,15,5,0,0},
		{10,0,0,5,10000,16,1,0,0},
		{12,0,0,0,3500,3,4,2,8000} ,
			
		{0,250,0,0,3500,4,5,0,0},
		{17,15,0,0,3500,10,6,3,10000},		
		{0,150,0,0,1500 ,18,3,0,0},
		{0,80,1,0,1500,18,4,0,0},
		{3,50,0,1 ,2500,17,2,0,0},
		{4,25,0,0,2500,6,5,3,10000},	
		{5,25,1,0,2500,7,5,3,7500},	
		{14,50,0,0,3500,18,5,5,8500},	
		{12,0,0,0,1500,18,5,2,7000},	
		{12,0,1,0,1500,11,5,2,5000},
		
		{13,40,0,0,2000,8,5,3,10000},
		{14,60,0,0,2000,9,5,5,8500},
		{17,15,1,0,1500,10,5,3,7000},	
		{17,25,0,0,1500,10,5,4,8500},	
		{18,80,0,0,2000,12,3,2,7500},	
		{18,80,1,0,3500,12,3,2,5000},	
		{20,0,1,0,2500,14,6,3,9000},	
		{19,80,1,0,2500,13,3,4,4500},	
		{20,0,0,0,3500,14,3,3,8000},	
		{20,0,1,0,5000,14,3,3,6500},
		
		{2,50,0,0,3500,15,6,0,0},
		{12,0,1,0,1500,11,5,2,5000},
		{0,165,0,0,1500,4,3,0,0},
		{19,80,0,0,3500,13,3,4,8000},
		{12,0,0,0,1500 ,11,5,2,7500},
		{19,50,1,0,1500,13,5,4,4500},
		{14,40,1,0,2500,9,5,4,7500},
		{0,80,1,0,1500,0,4,0,0},
		{13,75,0,0,3500 ,8,7,3,10000},
		{20,0,0,0,3500,14,3,3,8000},
		
		{13,20,0, 0,5000,8,5,4,10000} ,
		{18,80,0,0 ,2500 ,12,3,2,8000},
		{2,60,0,0 ,3500 ,15,6,0,0},
		{4,15,0,0 ,2500 ,6,5,3,10000},
		{11,2,0,0 ,8000 ,16,3,0,0},
		{5,25,1,0 ,1500 ,7,5,3,7500},
		{0,65,1,0 ,2500 ,18,4,0,0},
		{4,25,0,0,2500,6,5,3,10000},
		{19,80,0,0,2000,13,3,4,8000},
		{5,40,0,0,2000,9,3,4,8500},
		
		{18,50,1,0,1500,12,3,2,3500},
		{12,0,1,0,1500,11,5,2,5500},
		{0,75,1,0,2000,4,4,0,0},
		{3,50,0,1,2500,17,2,0,0},
		{17,25,1,0,3500,10,6,3,7500},
		{18,100,0,0,7500,12,3,2,10000},
		{0,115,1,0,4500,18,4,0,0},
		{4,30,1,0,3500,6,6,3,10000},
		{0,145,0,0,3500,18,0,0,10000},
		{0,205,0,0,4500,0,3,0,0},
		
		{21,50,0,0,4500,0,4,0,0} ,
		{3,25,0,1,3000,17,2,0,0},
		{22,100,0,1,4500,18,0,0,0} ,
		{13,60,1,0,3500,8,6,2,10000},
		{23,80,0,0,3500,8,4,3,10000},
		{15,35,0,7,4000,16,1,0,0},
		{24,0,0,0,4000,3,5,0,7500} ,
		{11,2,0,0,4000,16,3,0,0} ,
		{1,0,0,0,3300,3,7,0,7000} ,
		{2,60,0,0,10000,15,4,0,0} ,
		
		{26,135,0,0,5000,20,3,0,0} ,
		{2,40,1,0,10000,15,5,0,0},
		{27,75,0,0,10000,15,8,0,0},
		{28,0,0,5,10000,16,1,0,0},
		{7,0,0,3,10000,16,1,0,0},
		{12,0,0,0,3250,3,3,2,10000},
		{29,3,0,0,3500,3,3,0,0},
		{0,290,0,0,3500,4,5,0,0},
		{25,30,0,0,3500,14,4,2,10000},
		{17,25,0,0,3500,10,6,3,10000},
		
		{4,100,0,0,3500,6,6,3,10000},
		{25,35,0,0,1500,18,5,2,10000},
		{23,50,0,0,1250,8,4 ,3,10000},
		{21,100,0,0,2500,5,3,0,0},
		{22,50,0,1,1500,0,0,0,0} ,
		{0,180,0,0,1500,18,3,0,0},
		{20,0,0,0,2500,14,3,8,8000},
		{0,85,1,0,1750,4,4,0,0} ,
		{21,60,0,0,2200,2,2,0,0} ,
		{5,50,0,0,2000,9,3,4,8000} ,
		
		{3,30,0,1,1500,17,3,0,0} ,
		{18,50,1,0,1000,12,5,2,4250} ,
		{0,200,0,0,1200,18,3,0,0} ,
		{12,0,1,0,1500,11,5,2,4500} ,
		{2,65,0,0,1500,15,8,0,0} ,
		{25,35,0,0,1500,18,5,2,10000} ,
		{12,0,0,0,2500,11,4,2,7500} ,
		{13,60,0,0,1500,8,5,3,10000} ,
		{21,150,0,0,3000,3,2,0,0} ,
		{17,25,1,0,1500,10,5,3,7000} ,
		
		{26,180,0,0,5000,5,4,0,0} ,
		{5,50,1,0,2000,7,6,2,6000},
		{18,80,0,0,2000,12,4,2,7500} ,
		{0,115,1,0,1250,1,5,0,0} ,
		{12,0,0,0,2000,11,5,3,8500},
		{1,0,0,0,1000,3,8,0,1500},
		{29,3,0,0,1500,3,6,0,0} ,
		{4,50,0,0,1500,6,5,3,10000},
		{23,80,0,0,1250,8,6,2,10000} ,
		{19,50,1,0,1500,13,6,4,6000},
		
		{0,235,0,0,1500,0,4,0,0},
		{19,80,0,0,3500,13,3,4,8000},
		{2,75,0,0,1500,15,20,0,0},
		{0,75,1,0,2500,3,2,0,0},
		{14,100,1,0,1500,9,6,3,7500},
		{4,100,0,0,1500,6,5,2,10000},
		{21,200,0,0,1700,5,3,0,0},
		{19,80,0,0,3500,13,4,4,10000},
		{11,2,0,0,1000,16,5,0,0},
		{22,75,0,1,1500,2,2,0,0},
		
		{26,160,0,0,5000,5,4,0,0},
		{4,15,0,0,2500,6,4,25,10000},
		{11,3,0,0,1000,16,8,0,0},
		{12,0,1,0,2500,11,7,2,10000},
		{30,215,0,0,5000,20,5,0,10000},
		{18,50,1,0,2000,12,8,2,7000},
		{22,65,0,1,5000,4,0,0,0},
		{25,50,0,0,6000,5,0,6,8500},
		{19,80,1,0,2500,13,6,10,10000}
	};
	
	/// <summary>
	/// Japanese display names in a one-dimensional array with 129 entries, the same as the row
	/// count of SkillDatas. Its source lines carry 10, 11, 17, 4 or 7 entries, so the blank-line
	/// blocks do not fall on multiples of ten; find an index by counting entries, not lines.
	/// Example: the first block holds 40 entries and the second 51, so index 40 opens the second
	/// block and index 91 opens the third. Some names occur at more than one index, so a name
	/// cannot be mapped back to a single position.
	/// </summary>
	public static string[] SkillNameJp = new string[]{ 
		"ウォークライ","ソニックブレイド","シールドブロック","オーラバリア","金貨の祝福","ダブルエッジ","ヒール","ヒールオール","フォーチュンハンド","パラライズショット",
		"ファイアストーム","ソウルスティール","強打","暴れる","ブロック","激昂","狂気の雄叫び","アーマーブレイク","急所打ち","パラライズブレス",
		"ロックアーマー","消化液","邪悪な目","べたつく体液","腐敗液","パラライス","怪しい煙","スリープ","毒針","毒の霧",
		"再生","光る目","ファイアボール","眠り爪","麻痺針","胞子散布","悲鳴","ウィンドカッター","鋼の肉体","毒牙",
		
		"ダークオーラ","死霊の波動","ロイヤルゼリー","狂気の目覚め","阿修羅乱舞","すすり泣き","大暴れ","野獣の血","悪夢の誘い","強酸の唾液",
		"甘い誘惑","絡め取る糸","火炎放射","仁王立","ソウルスティール","禁呪：忘却の炎","殺戮の宴","叱咤激励","ボルトンナックル","ライトニングソード",
		"ドレインソード","鉄壁の構え","シールドバッシュ","蒼の障壁","神聖結界","金貨の大祝福","ぶんどる","ダブルファング","死の一撃","メガヒール",
		"ホーリーライト","ヒーリングレイン","リザレクション","グローリーハンド","トラップ解体","ホーミングショット"	,"ラピッドアロー","豪炎の大火球","アシッドレイン","ソウルバインド",
		"魔眼解放","汚れた棍棒","結界","ドレイン","カウンター","ハンマーナックル","死に至る猛毒","エクスプロージョン","吸血","ウェポンブレイク","マジックシールド",
		
		"白昼夢","踏み潰す","痺れ粉","光合成","毒瓶投げ","麻痺爪","硬くなる","喰らい付く","衰弱の風","無我","絡みつく蔦","脳天割り","薙ぎはらう","巻きつく","首切り","鎌乱舞","悪魔憑依",
		"肉体再生","肥大する悪夢","一刀両断","昏睡液",
		"瞑想","ウォータースプラッシュ","鎧剥ぎ","力をためる","死の接吻","睡眠毒注入","２連切り","カウンタークロー","完全燃焼","テンションアップ",
		
		"トリプルアタック","時間停止","聖杯の光","情欲の衝動","フレイムウォール","死の宣告","永遠の眠り"};
	
	/// <summary>
	/// English display names, laid out with the same number of entries on every source line as
	/// SkillNameJp, so one index lands on the same position in both arrays, and both hold 129
	/// entries. Several English strings repeat at different indices, among them "Shield Block",
	/// "Rampage" and "Paralysis", so lookups here must go by index, not by text. Example: index 91
	/// is "Daydream", the first entry of the third block.
	/// </summary>
	public static string[] SkillNameEn = new string[]{ 
		"War Cry","Sonic Blade","Shield Block","Aura Barrier","Blessing of Gold Coins","Double Edge","Healing","Grand Healing","Fortune Hand","Paralysis Arrow",
		"Firestorm","Soul Steal ","Hard Hit","Rampage","Shield Block","Fury","Cry of Madness","Armor Break","Heavy Blow","Paralysis",
		"Rock Armor","Digestive Fluid","Dark eyes","Sticky Liquid","Baseness Liquid","Paralysis","Mysterious Smoke","Sleep","Stinger","Fog of Poison",
		"Regeneration","Shining eyes","Fireball","Claws of sleep","Paralysis of the needle","Spore Dispersal","Scream","Wind Cutter","Steel Body","Poison Fangs",
		
		"Dark Aura","Specter Wave","Royal Jelly","Awakening of Force","Barrage","Weep","Rampage","Beast Blood","Nightmare of Invitation","Strong Acid",
		"Sweet Temptation","Thread of Spider","Flame Radiation","Endure Pain","Soul Steal ","Oblivion Flame","Feast of Slaughter","Encouragement","Bolton Knuckle","Lightning Sword",
		"Energy Drain","Impregnable","Shield Bash","Blue Aura Barrier","Holy Barrier","Great Blessing of Gold Coins","Steal","Double Fang","Death Blow","Mega Heel",
		"Holy Light","Healing Rain","Resurrection","Glory Hand","Trap dismantling"	,"Homing Shot"	,"Rapid Arrow","Hellfire","Acid Rain","Soul bind",
		"Magic Boost","Dirty Club","Barrier","Drain","Counter","Hammer knuckle","Deadly Poison","Explosion","Sucking blood","Weapon Break","Magic shield",
		
		"Daydream","Stomp","Numbness Powder","Photosynthesis","Throw poison bottle","Paralysis Nails","Hard Body","Stick Eaters","Weakness of the Wind","Anatta","Entangled ivy","Brains split","Tail Attack","Twine Around","Beheaded","Sickle Tornado","Devil Possession",
		"Flesh Regeneration","Nightmare to Hypertrophy","Cut in two","Blue Liquid",
		"Meditation","Water Splash","Invalid Armor","Power Charge","Kiss of Death","Sleep Poison Injection","Double Swing","Counter Claw","Perfect Combustion","Tension up",
		
		"Triple Attack","Time Stop","Light of the Holy Grail","Impulse of lust","Flame Wall","Sentence of Death","Eternal Rest"};
	
	/// <summary>
	/// Japanese descriptions with only 37 entries, far fewer than the 129 names, so reading index
	/// 37 or higher throws IndexOutOfRangeException. Most entries end with a bracketed cooldown
	/// note written into the text itself; a few, such as index 4, have none. The comma after the
	/// last string is allowed by C# and adds no element.
	/// </summary>
	public static string[] SkillTextJp = new string[]{
		"パーティー全員の攻撃力を3ターンの間20%UPする[クールダウン5ターン]",
		"真空の刃で敵にダメージを与える[クールダウン2ターン]",
		"敵の攻撃を盾で防ぎダメージを半減する[クールダウン1ターン]",
		"パーティー全員の防御力を2ターンの間40%UPする[クールダウン5ターン]",
		"戦闘終了後に追加でゴールドを見つけることがある",
		"素早い２連続攻撃を繰り出す[クールダウン3ターン]",
		"一人のHPを40%回復する[クールダウン3ターン]",
		"パーティーメンバー全員のHPを30%回復する[クールダウン4ターン]",
		"自分で宝箱を解除した時にアイテムを2個獲得する",
		"80%の確率で敵を麻痺させる[クールダウン3ターン]",
		
		"炎の渦を生み出し敵を焼き尽くす[クールダウン4ターン]",
		"敵の攻撃力と防御力を3ターンの間15%下げる[クールダウン5ターン]",
		"パーティー全員の攻撃力を3ターンの間30%UPする[クールダウン5ターン]",
		"力任せに敵を殴り倒す[クールダウンなし]",
		"光を帯びた強力な剣撃で敵を切り裂く[クールダウン2ターン]",
		"敵にダメージを与え、与えたダメージの50%HPを回復する[クールダウン3ターン]",
		"敵の攻撃を盾で防ぎダメージを75%軽減する[クールダウン1ターン]",
		"受けたダメージをそのまま相手に与える[クールダウンなし]",
		"パーティー全員の防御力を2ターンの間60%UPする[クールダウン5ターン]",
		"自分の防御力を3ターンの間80%上昇し、HPを30%回復する[クールダウン3ターン]",
		
		"戦闘終了後に追加で多くのゴールドを見つけることがある",
		"敵にダメージを与え、ついでにアイテムを盗むことがある[クールダウン4ターン]",
		"素早い２連続攻撃を繰り出す[クールダウン2ターン]",
		"敵の急所を突き、70%の確率で即死させる[クールダウン6ターン]",
		"一人のHPを60%回復する[クールダウン3ターン]",
		"敵にダメージを与えステータス上昇効果を打ち消し、さらにパーティー全員の状態異常を治す[クールダウン2ターン]",
		"パーティーメンバー全員のHPを40%回復する[クールダウン4ターン]",
		"行動不能のメンバーを一人戦闘に復帰させ、HPを75%回復する[クールダウン7ターン]",
		"自分で宝箱を解除した時にアイテムを2個獲得し、HPを全回復する",
		"自分で仕掛け扉かマジックトラップを解除した時にアイテムを獲得する",
		
		"100%の確率で敵を麻痺させる[クールダウン2ターン]",
		"ランダムで1〜３回連続で攻撃する[クールダウン2ターン]",
		"巨大な火の玉を作り出し敵に放つ[クールダウン4ターン]",
		"強酸の雨でダメージを与え、敵の防御力を30%ダウンさせ毒状態にする[クールダウン3ターン]",
		"敵の攻撃力と防御力を3ターンの間25%下げる[クールダウン5ターン]",
		"右目の魔眼を解放し、２ターンの間攻撃力を倍にする[クールダウン5ターン]",
		"聖杯の光で敵にダメージを与え、自分のHPを50%回復し、状態異常を直す[クールダウン4ターン]",};
	
	/// <summary>
	/// English descriptions, also 37 entries and in the same order as SkillTextJp where compared:
	/// index 0 in both raises party attack by 20% for 3 turns with a 5-turn cooldown, and index 4
	/// in both carries no cooldown note. With equal lengths, an index valid in one language is
	/// valid in the other. The bracketed cooldown note is ordinary text inside each string, and as
	/// in the Japanese array, the trailing comma adds no element.
	/// </summary>
	public static string[] SkillTextEn = new string[]{
		"Raise your entire party’s ATK by 20% over 3 turns.[cooldown 5 turns]",                                          
 		"Inflict damage to the enemy using the Hollow Blade.[cooldown 2 turns]",                              
		"Guard against the enemy’s attack using your shield and cut your damage in half.[cooldown 1 turn]",                 
		"Raise your entire party’s DEF by 40% over 2 turns.[cooldown 5 turns]",                               
		"Sometimes you can discover additional Gold after a battle.",                                        
		"Unleash a swift 2 hit consecutive attack.[cooldown 3 turns]",                                        
		"Restore one knight’s HP by 40%.[cooldown 3 turns]",                                                  
		"Restore your entire party’s HP by 30%.[cooldown 4 turns]",                                          
		"Obtain two items when Klaus opens a treasure chest.",                                               
		"Paralyze an enemy with 80% probability.[cooldown 3 turns]",                                          

		"Give forth a swirl of fire and burn the enemies to ash.[cooldown 4 turns]",                          
		"Lower the enemy’s ATK and DEF by 15% over 3 turns.[cooldown 5 turns]",                             
		"Raise your entire party’s fighting power by 30% over 3 turns.[cooldown 5 turns]",                  
		"Brutally beat down an enemy. [No cooldown]",                                                             
		"Cut down an enemy with a powerful sword attack bathed in light.[cooldown 2 turns]",                  
		"Damage an enemy and restore 50% of the damage dealt as HP.[cooldown 3 turns]",                       
		"Guard against the enemy’s attack using your shield and cut your damage by 75%.[cooldown 1 turn]",    
		"Deal damage taken back to the attacker.[No cooldown]",                                            
		"Raise your entire party’s fighting power by 60% over 2 turns.[cooldown 5 turns]",                   
		"Increase your DEF by 80% for 3 turns and restore 30% hp.[cooldown 3 turns]",                         

		"Sometimes you can discover additional Gold after a battle.",                                        
		"Deal damage to an enemy with a chance to steal an item.[cooldown 4 turns]",                          
		"Unleash a swift 2 hit consecutive attack.[cooldown 2 turns]",                                       
		"Deal a critical blow to an enemy with a 70% chance of an instant kill.[cooldown 6 turns]",           
		"Restore one knight’s HP by 60%.[cooldown 3 turns]",                                                  
		"Damage an enemy, removing all buffs from them, and cure all status conditions for everyone in the party.[cooldown 2 turns]",
		"Restore your entire party’s HP by 40%.[cooldown 4 turns]",
		"Return a downed party member to battle and restore 75% of their HP.[cooldown 7 turns]",               
		"Obtain two items when Klaus opens a treasure chest and completely restore all HP.",                 
		"Obtain an item when Klaus deactivates a trapped door or magic-trap.",                                
		
		"Paralyze an enemy with 100% probability.[cooldown 2 turns]",                                         
		"Attack 1 to 3 times in succession at random.[cooldown 2 turns]",                                     
		"Conjure up a giant fireball and launch it at an enemy.[cooldown 4 turns]",                           
		"Deal damage with a potent acid rain that lowers enemy DEF by 30% and poisons them.[cooldown 3 turns]",
		"Lower the enemy’s fighting power and defense by 25% over 3 turns.[cooldown 5 turns]",                
		"Unleash your Demon Eye and deal double damage for 2 turns.[cooldown 5 turns]",                       
		"The damage to the enemy in the light of the Holy Grail, restore Beatrix’s HP by 50%.[cooldown 4 turns]",};
}
