/*
 * Fills one reusable item plate from the ItemData.ItemDatas row for an item ID and handles its
 * button presses. InstancePlate must run first: it stores itemID and type, and ChoiceButton,
 * OutButton and ProtectionButton act on those stored values. It builds a localized description
 * from the row's columns and sets the rarity frame, label and icon. The type value sets the button
 * for equip, buy, sell, remove or information. Owned counts and protection flags are read from
 * PlayerPrefs keys "HaveItem"+id and "ProtectionItem"+id. Equip and remove only act when
 * GlobalParam.WindowOpenCount is 1, and sell mode adds to GlobalParam.allSellGold.
 */
using UnityEngine;

/// <summary>
/// アイテム情報を持つプレート.
/// 現状装備とアイテムウィンドウで使いまわしている
/// </summary>
public class ItemPlate : MonoBehaviour {

	/// <summary>
	/// アイテムの名前.
	/// </summary>
    public UILabel itemNameLabel;
	/// <summary>
	/// アイテムのID. ItemDataを読み表示するのに必要.
	/// これのみ持たせ、プレートを表示した都度取りに行っても良いがそれだとプレートを使いまわした時にデータを取り違えるためこの仕様.
	/// </summary>
	public int itemID;
	/// <summary>
	/// 取得済み
	/// </summary>
	public bool getFlg;
	/// <summary>
	/// NEWマーク 入手後に出てる
	/// </summary>
    public GameObject newMark;
	/// <summary>
	/// 説明欄のラベル
	/// </summary>
    public UILabel itemTextLabel;
	/// <summary>
	/// いわゆるアイコンフレーム黄色とか
	/// </summary>
    public UISprite itemIconFlame;
	/// <summary>
	/// アイコン本体
	/// </summary>
    public UISprite itemIcon;
	/// <summary>
	/// HAVE枚数表示時に使われるラベル..たまに売値とかも入る
	/// </summary>
    public UILabel HaveNum;
	/// <summary>
	/// アイテムウィンドウと装備換装でライフサイクル同じなのでここに格納
	/// </summary>
    public UnitDetealWindow unitDetealWindow;
	/// <summary>
	/// 装着、売買時のボタン
	/// </summary>
    public GameObject buttonObj;
	/// <summary>
	/// ボタンにつけたラベル
	/// </summary>
    public UILabel buttonLabel;

	/// <summary>
	/// COMMON,LEGENDなどを表示するレアリティカラーのラベル
	/// </summary>
    public UILabel raretyLabel;
	/// <summary>
	/// レアリティカラーの実態情報
	/// </summary>
    public Color[] rarertyColor;
	/// <summary>
	/// 保護 保護解除のボタン
	/// </summary>
    public GameObject protectionButton;
	/// <summary>
	/// 売れないアイテムに使われるグレー
	/// </summary>
    public Color noSaleColor;
	/// <summary>
	/// プレートの種類(装備、購入、売却、外す など)
	/// </summary>
	private int type = 0;
	/// <summary>
	/// 装備不可時のラベル色とボタン色
	/// </summary>
    public Color[] textColor;
	/// <summary>
	/// 非保護時の文字色
	/// </summary>
	public Color ProtectionTextColor;
	/// <summary>
	/// 保護時の文字色
	/// </summary>
	public Color noProtectionTextColor;
	/// <summary>
	/// 非保護時にボタンのdefaultColorに転送
	/// </summary>
	public Color noProtectColor;
	/// <summary>
	/// 保護時に装着するカラー
	/// </summary>
    public Color ProtectColor;
	/// <summary>
	/// 保護ボタンの文字
	/// </summary>
	public UILabel protectionText;

    /// <summary>
    /// プレートにデータを挿入
    /// </summary>
    /// <param name="ID">アイテムのID</param>
    /// <param name="newFlg">新規入手か</param>
    /// <param name="_type">プレートの種類</param>
    public void InstancePlate(int ID,bool newFlg,int _type) {
        //アイテムのID記憶
        itemID = ID;
		// Stored so that ChoiceButton later dispatches on the same mode the plate was built with.
		type = _type;
        //テキストを全消し(使いまわし可能性のため)
        itemTextLabel.text = string.Empty;

		// 保護ボタンがある時
		if (protectionButton != null) {
			//保護フラグがたってる時はこれ
			if (PlayerPrefs.GetInt("ProtectionItem" + itemID) == 1) {
				// A stored value of 1 means protected. This state pairs ProtectColor with
				// noProtectionTextColor, the same pairing ProtectionButton applies when it sets
				// the flag, so both paths draw the button the same way.
				protectionButton.GetComponent<UIButton>().defaultColor = ProtectColor;
				protectionText.color = noProtectionTextColor;
				if (GlobalParam.langage == 0){
					protectionButton.GetComponentInChildren<UILabel>().text = "保護中";
				}else{
					protectionButton.GetComponentInChildren<UILabel>().text = "Protection";
				}
			// 非保護状態なら
			}else{
				// Any other value counts as unprotected, including a missing key, which
				// PlayerPrefs.GetInt reads as 0.
				protectionButton.GetComponent<UIButton>().defaultColor = noProtectColor;
				protectionText.color = ProtectionTextColor;
				if (GlobalParam.langage == 0){
					protectionButton.GetComponentInChildren<UILabel>().text = "保護する";
				}else{
					protectionButton.GetComponentInChildren<UILabel>().text = "Not Protection";
				}
			}
		}

		//レア度に応じてアイコンに輝きを足す.
        switch (ItemData.ItemDatas[itemID, 5]){
            // Column 5 picks the frame sprite. A value outside 0-3 matches no case and keeps
            // whatever frame a previous use of the plate left.
            case 0: itemIconFlame.spriteName = "Flame_3";break;
            case 1: itemIconFlame.spriteName = "Flame_2";break;
            case 2: itemIconFlame.spriteName = "Flame_0";break;
            case 3: itemIconFlame.spriteName = "Flame_1";break;
        }

		//ラベルに輝きを足す
        switch (ItemData.ItemDatas[itemID, 4]){
            // Column 4 (0-4) picks the rarity text and a gradient pair at indexes 2n and 2n+1, so
            // rarertyColor needs at least 10 entries. For example, rarity 2 uses entries 4 and 5.
            case 0: raretyLabel.text = "COMMON";raretyLabel.gradientTop = rarertyColor[0];raretyLabel.gradientBottom = rarertyColor[1];break;
            case 1: raretyLabel.text = "UNCOMMON";raretyLabel.gradientTop = rarertyColor[2];raretyLabel.gradientBottom = rarertyColor[3];break;
            case 2:	raretyLabel.text = "RARE"; raretyLabel.gradientTop = rarertyColor[4];	raretyLabel.gradientBottom = rarertyColor[5]; break;
            case 3:	raretyLabel.text = "S.RARE";raretyLabel.gradientTop = rarertyColor[6];raretyLabel.gradientBottom = rarertyColor[7]; break;
            case 4:	raretyLabel.text = "LEGEND";raretyLabel.gradientTop = rarertyColor[8];raretyLabel.gradientBottom = rarertyColor[9]; break;
        }
        
		//アイコンのスプライト番号
		int sprites = ItemData.ItemDatas[itemID, 6] * 5 + ItemData.ItemDatas[itemID, 4];
        // The icon name packs five sprites per column 6 value, one per rarity. For example, column
        // 6 = 3 and rarity 2 gives 3*5+2 = 17, which is "Items_17".
        itemIcon.spriteName = "Items_"+sprites;

        // Language 0 selects the Japanese texts; any other value falls through to the English
        // branch below.
        if(GlobalParam.langage == 0) {
            itemNameLabel.text = ItemData.ItemNameJp[itemID];
            // Column 0 picks the main line, and cases 0-3 append the column 1 amount. Cases 5 and
            // 6 only write text for the two listed IDs; any other item of those kinds keeps the
            // empty text cleared above.
            switch (ItemData.ItemDatas[itemID, 0]) {
                case 0:itemTextLabel.text = "攻撃力+" + ItemData.ItemDatas[itemID, 1]; break;
                case 1:itemTextLabel.text = "防御力+" + ItemData.ItemDatas[itemID, 1]; break;
                case 2:itemTextLabel.text = "HP+" + ItemData.ItemDatas[itemID, 1]; break;
                case 3:itemTextLabel.text = "技術+" + ItemData.ItemDatas[itemID, 1]; break;
                case 4:itemTextLabel.text = "獲得するゴールドが10%増える";break;
                case 5:
                    if (itemID == 2090) {
                        itemTextLabel.text = "フロア移動時に血の癒しが2回復する";
                    }
                    break;
                case 6:
                    if (itemID == 2073) {
                        itemTextLabel.text = "赤黒い何かの塊。人体の一部のようにも見える…";
                    }
                    break;
                case 7:itemTextLabel.text = "歩く度に装備者のHPが" + ItemData.ItemDatas[itemID, 1] + "回復";break;
                case 8:itemTextLabel.text = "戦闘終了時に装備者のHPが" + ItemData.ItemDatas[itemID, 1] + "回復";break;
                case 9:itemTextLabel.text = "フロア移動時にパーティー全員のHPが" + ItemData.ItemDatas[itemID, 1] + "回復";break;
            }
			// サブステータス
            switch (ItemData.ItemDatas[itemID, 11]) {
                // Column 11 picks the sub-stat and column 12 gives its amount. Only a positive
                // amount gets an explicit "+"; zero or a negative is printed as is, so -3 gives
                // "攻撃力-3" and 0 gives "攻撃力0". The " / " separator is appended even when the main
                // line is empty.
                case 0:
                    if (ItemData.ItemDatas[itemID, 12] > 0) {
                        itemTextLabel.text += " / 攻撃力+" + ItemData.ItemDatas[itemID, 12];
                    } else {
                        itemTextLabel.text += " / 攻撃力" + ItemData.ItemDatas[itemID, 12];
                    }
                    break;
                case 1:
                    if (ItemData.ItemDatas[itemID, 12] > 0) {
                        itemTextLabel.text += " / 防御力+" + ItemData.ItemDatas[itemID, 12];
                    } else {
                        itemTextLabel.text += " / 防御力" + ItemData.ItemDatas[itemID, 12];
                    }
                    break;
                case 2:
                    if (ItemData.ItemDatas[itemID, 12] > 0) {
                        itemTextLabel.text += " / HP+" + ItemData.ItemDatas[itemID, 12];
                    } else {
                        itemTextLabel.text += " / HP" + ItemData.ItemDatas[itemID, 12];
                    }
                    break;
                case 3:
                    if (ItemData.ItemDatas[itemID, 12] > 0) {
                        itemTextLabel.text += " / 技術+" + ItemData.ItemDatas[itemID, 12];
                    } else {
                        itemTextLabel.text += " / 技術" + ItemData.ItemDatas[itemID, 12];
                    }
                    break;
            }
			//職業専用
            if (ItemData.ItemDatas[itemID, 3] != -1){
                // Column 3 is a job index into JobNameJp, and -1 means no restriction. The
                // "[FFCC00]...[-]" pair is NGUI color markup around the job text.
                itemTextLabel.text += "[FFCC00](" + UnitData.JobNameJp[ItemData.ItemDatas[itemID, 3]] + "専用)[-]";
			}
			//改行
            itemTextLabel.text += "\n";

			//継承文章
            if (ItemData.ItemDatas[itemID, 7] != -1) {
                // Column 7 picks the stat that receives the bonus, column 9 the stat it is drawn
                // from, and column 8 the percentage. inheritWord stays empty if column 9 is
                // outside 0-3.
                string inheritWord = string.Empty;
                switch (ItemData.ItemDatas[itemID, 9]) {
                    case 0: inheritWord = "基本攻撃力";break;
                    case 1: inheritWord = "基本防御力";break;
                    case 2: inheritWord = "基本HP";break;
                    case 3: inheritWord = "基本器用さ";break;
                }
                switch (ItemData.ItemDatas[itemID, 7]) {
                    // For example, column 9 = 1, column 8 = 20 and column 7 = 0 produce
                    // "ステータスボーナス：基本防御力の20%を攻撃力に加算".
                    case 0: itemTextLabel.text += "ステータスボーナス：" + inheritWord + "の" + ItemData.ItemDatas[itemID, 8] + "%を攻撃力に加算\n";break;
                    case 1: itemTextLabel.text += "ステータスボーナス：" + inheritWord + "の" + ItemData.ItemDatas[itemID, 8] + "%を防御力に加算\n";break;
                    case 2: itemTextLabel.text += "ステータスボーナス：" + inheritWord + "の" + ItemData.ItemDatas[itemID, 8] + "%をHPに加算\n";break;
                    case 3: itemTextLabel.text += "ステータスボーナス：" + inheritWord + "の" + ItemData.ItemDatas[itemID, 8] + "%を技術に加算\n";break;
                }
            }
			// 遠距離武器の説明
            if (ItemData.ItemDatas[itemID, 10] == 1) {
                // Column 10 equal to 1 is the only value that adds this line.
                itemTextLabel.text += "遠距離武器：後列でもダメージ減少なし";
            }

        }else{
            // Mirrors the Japanese branch column for column, with English wording.
            itemNameLabel.text = ItemData.ItemNameEn[itemID];

            switch (ItemData.ItemDatas[itemID, 0]){
                case 0:itemTextLabel.text = "ATK+" + ItemData.ItemDatas[itemID, 1];break;
                case 1:itemTextLabel.text = "DEF+" + ItemData.ItemDatas[itemID, 1];break;
                case 2:itemTextLabel.text = "HP+" + ItemData.ItemDatas[itemID, 1];break;
                case 3:itemTextLabel.text = "TEC+" + ItemData.ItemDatas[itemID, 1];break;
                case 4:itemTextLabel.text = "Discover Gold +10%.";break;
                case 5:
                    if (itemID == 2090) {
                        itemTextLabel.text = "Recover 2 Healing of Blood when moving between floors.";
                    }
                    break;
                case 6:
                    if (itemID == 2073) {
                        itemTextLabel.text = "Lump of something dark red. It also looks like a part of the human body ...";
                    }
                    break;
                case 7:itemTextLabel.text = "You will recover " + ItemData.ItemDatas[itemID, 1] + " HP with every step you take.";break;
                case 8:itemTextLabel.text = "You will recover " + ItemData.ItemDatas[itemID, 1] + " HP after the battle.";break;
                case 9:itemTextLabel.text = "Your entire party will recover " + ItemData.ItemDatas[itemID, 1] + " HP upon moving to the next floor.";break;
            }
			// サブステータス
            switch (ItemData.ItemDatas[itemID, 11]){
                case 0:
                    if (ItemData.ItemDatas[itemID, 12] > 0){
                        itemTextLabel.text += " / ATK+" + ItemData.ItemDatas[itemID, 12];
                    }else{
                        itemTextLabel.text += " / ATK" + ItemData.ItemDatas[itemID, 12];
                    }break;
                case 1:
                    if (ItemData.ItemDatas[itemID, 12] > 0){
                        itemTextLabel.text += " / DEF+" + ItemData.ItemDatas[itemID, 12];
                    }else{
                        itemTextLabel.text += " / DEF" + ItemData.ItemDatas[itemID, 12];
                    }break;
                case 2:
                    if (ItemData.ItemDatas[itemID, 12] > 0){
                        itemTextLabel.text += " / HP+" + ItemData.ItemDatas[itemID, 12];
                    }else{
                        itemTextLabel.text += " / HP" + ItemData.ItemDatas[itemID, 12];
                    }break;
                case 3:
                    if (ItemData.ItemDatas[itemID, 12] > 0){
                        itemTextLabel.text += " / TEC+" + ItemData.ItemDatas[itemID, 12];
                    }else{
                        itemTextLabel.text += " / TEC" + ItemData.ItemDatas[itemID, 12];
                    }break;
            }
			//職業専用
            if (ItemData.ItemDatas[itemID, 3] != -1){
                // The English job name is pluralized by appending "s", giving "(For <job>s)".
                itemTextLabel.text += "[FFCC00](For " + UnitData.JobNameEn[ItemData.ItemDatas[itemID, 3]] + "s)[-]";
			}
			//改行
			itemTextLabel.text += "\n";

			//継承文章
            if (ItemData.ItemDatas[itemID, 7] != -1) {
                string inheritWord = string.Empty;
                switch (ItemData.ItemDatas[itemID, 9]) {
                    case 0: inheritWord = "ATK";break;
                    case 1: inheritWord = "DEF";break;
                    case 2: inheritWord = "HP";break;
                    case 3: inheritWord = "TEC";break;
                }

                switch (ItemData.ItemDatas[itemID, 7]) {
                    // For example, column 8 = 20 and column 9 = 1 give "Status bonus: Adding 20%
                    // DEF to your ATK.".
                    case 0: itemTextLabel.text += "Status bonus: Adding " + ItemData.ItemDatas[itemID, 8] + "% " + inheritWord + " to your ATK.\n"; break;
                    case 1: itemTextLabel.text += "Status bonus: Adding " + ItemData.ItemDatas[itemID, 8] + "% " + inheritWord + " to your DEF.\n"; break;
                    case 2: itemTextLabel.text += "Status bonus: Adding " + ItemData.ItemDatas[itemID, 8] + "% " + inheritWord + " to your HP.\n"; break;
                    case 3: itemTextLabel.text += "Status bonus: Adding " + ItemData.ItemDatas[itemID, 8] + "% " + inheritWord + " to your TEC.\n"; break;
                }
            }
			// 遠距離武器の説明
            if (ItemData.ItemDatas[itemID, 10] == 1) {
                itemTextLabel.text += "Long distance weapon: No damage reduction in the back row.";
            }
        }

		//ダンジョン内ならボタンいらない
        if (Application.loadedLevelName == "Dansion"){
            // In the scene named "Dansion" the button is hidden whatever the type. No later step
            // here re-activates it.
            buttonObj.SetActive(false);
        }
		//種類に応じてボタン文章の差し込みを行う
        switch (type) {
            // Equip mode appends the owned count to the name; an item with no stored count shows
            // "(0)".
            case 0: itemNameLabel.text += "(" + PlayerPrefs.GetInt("HaveItem" + itemID) + ")";
                if (GlobalParam.langage == 0){
                    buttonLabel.text = "装備";
                }else{
                    buttonLabel.text = "Equip";
                }
				//職業専用アイテムで職業が違うなら装着できなくする
                if(ItemData.ItemDatas[itemID, 3] != -1 && UnitData.UnitDatas[unitDetealWindow.unitID, 9] != ItemData.ItemDatas[itemID, 3]) {
                    // Disabling the UIButton stops clicks. Here textColor[1] colors the button and
                    // textColor[0] the label, so textColor needs two entries.
                    buttonObj.GetComponent<UIButton>().enabled = false;
                    buttonObj.GetComponent<UIButton>().defaultColor = textColor[1];

                    if(GlobalParam.langage == 0){
                        buttonLabel.text = "装備不可";
                    }else{
                        buttonLabel.text = "Unable to equip";
                    }
                    buttonLabel.color = textColor[0];
                }
                break;
            case 1:
                // Shop purchase shows the full price from column 2 and hides protection. This path
                // needs protectionButton assigned, unlike the null-checked block at the top.
                HaveNum.gameObject.SetActive(true);
                protectionButton.SetActive(false);
                HaveNum.text = ItemData.ItemDatas[itemID, 2] + "G";

                if (GlobalParam.langage == 0){
                    buttonLabel.text = "購入";
                }else{
                    buttonLabel.text = "Buy";
                }
                break;
            case 2:
                HaveNum.gameObject.SetActive(true);
                protectionButton.SetActive(false);

                //売却時は名前に所持数
                itemNameLabel.text += "(" + PlayerPrefs.GetInt("HaveItem" + itemID) + ")";
				//売却時
				int sellPrice = (int)(ItemData.ItemDatas[itemID,2] / 10f);
				// Items with column 0 equal to 6 get their price scaled by c * 1.25, where c grows
				// with dungeon progress.
				if (ItemData.ItemDatas[itemID,0] == 6 ) {
					int area = 0;
					int c = 1;
					int clearDansion = PlayerPrefs.GetInt("ClearDansion");
					// The loop accumulates each area's column 0 and stops at the first area whose
					// running total reaches ClearDansion+1. Here c is 1 plus the number of areas
					// passed before it. For example, area sizes {5,5,5} and ClearDansion 7 give
					// totals 5 and then 10, so c = 2 and 123*2*1.25 = 307.5, truncated to 307.
					// When progress is past every area, c ends at the area count plus 1.
					for(int i = 0; i < MissionData.AreaDatas.GetLength(0); i++) {
						area += MissionData.AreaDatas[i, 0];
						if (clearDansion + 1 <= area) {
							break;
						}
						c++;
					}
					sellPrice = (int)(sellPrice * c * 1.25f);
				}
                HaveNum.text = sellPrice + "G";

                if (GlobalParam.langage == 0){
                    buttonLabel.text = "売却";
                }else{
                    buttonLabel.text = "Sell";
                }
				//保護中、または売れないアイテムならボタンを無効化
                if (PlayerPrefs.GetInt("ProtectionItem" + itemID) == 1 && ItemData.ItemDatas[itemID, 0] != 6 || itemID == 2073 || itemID == 2090) {
                    buttonObj.GetComponent<UIButton>().enabled = false;
                    buttonObj.GetComponent<UIButton>().defaultColor = noSaleColor;
                    if (GlobalParam.langage == 0){
                        buttonObj.GetComponentInChildren<UILabel>().text = "売却不可";
                    }else{
                        buttonObj.GetComponentInChildren<UILabel>().text = "Not sold";
                    }
				// 売却可能なら
				}else{
					//合計売却額に加算
					GlobalParam.allSellGold += sellPrice * PlayerPrefs.GetInt("HaveItem" + itemID);
				}
                break;
            // Remove mode only relabels the button; the press is handled by OutButton.
            case 3:
                if (GlobalParam.langage == 0){
                    buttonLabel.text = "外す";
                }else{
                    buttonLabel.text = "Remove";
                }
                break;
            // Information mode leaves both buttons as they were.
            case 4: break;//information.
            // Any unlisted type hides both the protection button and the action button.
            default: protectionButton.SetActive(false);buttonObj.SetActive(false);break;
        }
		//新規入手なら保護ボタンを表示する
        if(newFlg) {
            newMark.SetActive(true);
            if (ItemData.ItemDatas[itemID, 5] != 3) {
                protectionButton.SetActive(true);
            }
        }

		//オートセルオン時のアイテム表示処理
        if ((Application.loadedLevelName == "Dansion" || Application.loadedLevelName == "SPDansion")){
            // In the two dungeon scenes, a non-new item whose rarity is below the stored
            // AutoSellFlg value, and that is not kind 6, is labelled as sold. For example, with
            // AutoSellFlg 2, rarities 0 and 1 are marked. Only the label changes here.
            if (ItemData.ItemDatas[itemID, 4] < PlayerPrefs.GetInt("AutoSellFlg") && ItemData.ItemDatas[itemID, 0] != 6 && !newFlg) {
                HaveNum.gameObject.SetActive(true);
                
                if (GlobalParam.langage == 0){
                    HaveNum.text = "売却済み";
                }else{
                    HaveNum.text = "Sold";
                }
            }
        }
    }

    //ボタンモード(装備、購入、売却の処理を振り分ける)
    public void ChoiceButton() {
        // Dispatches on the type stored by InstancePlate; types 3 and 4 do nothing here.
        switch (type) {
            case 0: 
				// Opens the change window only when exactly one window is open and at least one
				// copy is owned. The count is raised so that further equip presses are ignored;
				// ItemDetealWindow.WindowClose lowers it.
				if(GlobalParam.WindowOpenCount == 1 && PlayerPrefs.GetInt("HaveItem"+itemID) > 0) {
					unitDetealWindow.OpenChangeItemWindow(itemID);
                    GlobalParam.WindowOpenCount++;
                }
				break;
            // Purchase is handled entirely by the shop controller reached through
            // unitDetealWindow.setting.
            case 1: unitDetealWindow.setting.shopControoler.ItemBuy(itemID);break;
            case 2:
                //売却ボタン押した時は所持数
                int num = PlayerPrefs.GetInt("HaveItem" + itemID);
                if (num > 1) {
					//複数所持なら1減らす
                    num--;
                    unitDetealWindow.setting.shopControoler.ItemSell(itemID,false);
                    if(GlobalParam.langage == 0) {
                        itemNameLabel.text = ItemData.ItemNameJp[itemID] + "(" + num + ")";
                    }else{
                        itemNameLabel.text = ItemData.ItemNameEn[itemID] + "(" + num + ")";
                    }
                }else{
                    unitDetealWindow.setting.shopControoler.ItemSell(itemID, true);
                }
                break;
        }
    }
	//外すボタン
    public void OutButton() {
        if(GlobalParam.WindowOpenCount == 1) {
            // Also gated on a single open window, and passes the detail window's current tabType.
            unitDetealWindow.OutQuiteItem(unitDetealWindow.tabType);
        }
    }
	//保護（解除）ボタン
	public void ProtectionButton(){
		// キーが ある！
		if (PlayerPrefs.GetInt("ProtectionItem" + itemID) == 1) {
			// 削除
			PlayerPrefs.DeleteKey("ProtectionItem" + itemID);
			// ボタンカラーと文字色を非保護に戻す
			protectionButton.GetComponent<UIButton>().defaultColor = noProtectColor;
			// Colors and texts match the unprotected branch of InstancePlate, so the button looks
			// the same whether it was toggled or rebuilt.
			protectionText.color = ProtectionTextColor;
			if (GlobalParam.langage == 0){
				protectionButton.GetComponentInChildren<UILabel>().text = "保護する";
			}else{
				protectionButton.GetComponentInChildren<UILabel>().text = "Not Protection";
			}
		}
		// キーが無い！
		else {
			// 作ったらオッケー
			PlayerPrefs.SetInt("ProtectionItem" + itemID, 1);
			// ボタンカラーと文字色を保護時に
			protectionButton.GetComponent<UIButton>().defaultColor = ProtectColor;
			// Uses the same colors and texts as the protected branch of InstancePlate.
			protectionText.color = noProtectionTextColor;
			if (GlobalParam.langage == 0){
				protectionButton.GetComponentInChildren<UILabel>().text = "保護中";
			}else{
				protectionButton.GetComponentInChildren<UILabel>().text = "Protection";
			}
	    }
    }
}
