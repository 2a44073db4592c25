/*
 * Plays the opening: after 5 seconds it fades caption lines in and out, then shows a logo, fades
 * it out and starts the scrolling story text with music. After OpningEnd is called, a mouse press
 * fades to black and loads the Event scene. Start sets GlobalParam.langage to 1 on any
 * non-Japanese system and otherwise leaves it as it is. SetTerop schedules its own next call 2
 * seconds after a fade-out, but after a fade-in it runs again only when TeropCount is called.
 */
using UnityEngine;

public class OpningEventControoler : MonoBehaviour 
{
    public AudioSource audio;
    public GameObject BloackBack;

    private bool opningEndFlg;

    //テロップ周り
    int count;
    public UILabel text;
    public string[] teropTextJp;
    public string[] teropTextEn;
    public GameObject logoObj;
    public GameObject logoObjEn;
    private bool endCountFlg;
    public GameObject scroolText;
    public UISprite sprite;
    public Color collr;

	void Start () 
    {
        if (Application.systemLanguage.ToString() != "Japanese") GlobalParam.langage = 1;

        Invoke("SetTerop", 5.0f);
	}

    void Update()
    {
        if (opningEndFlg)
        {
            if (Input.GetMouseButton(0))
            {
                StartChengeSeen();
                // Clearing the flag means a held mouse button starts the scene change once, not on
                // every frame.
                opningEndFlg = false;
            }
        }
    }

    public void OpningEnd()
    {
        opningEndFlg = true;
    }

    /// <summary>
    /// チュートリアル画面に移行
    /// </summary>
    void StartChengeSeen()
    {
        // Depth 100 lifts the black sprite above the other widgets before its alpha fade plays.
        BloackBack.GetComponent<UISprite>().depth = 100;
        BloackBack.GetComponent<TweenAlpha>().Play();
        Invoke("ChangeSeen", 2.5f);
    }

    void ChangeSeen()
    {
        Application.LoadLevel("Event");
    }

    //テロップ移行カウント
    public void TeropCount()
    {
        Invoke("SetTerop", 10.0f);
    }

    //テロップ変更
    void SetTerop()
    {
        //開始テロップが終わっていない時だけ実行
        if (!endCountFlg)
        {
            //テロップが偶数の時だけ表示
            if (count % 2 == 0)
            {
                // Even counts fade a caption in and odd counts fade it out, so the count goes 0,
                // 1, 2 and shows entries 0 and 2; odd-indexed entries are never shown.
                text.gameObject.GetComponent<TweenAlpha>().Play();

                //一定数までインスタンスしたらカウントを終了してロゴを表示
                if (count == teropTextJp.Length)
                {

                    // The end check compares count against the Japanese array length in both
                    // languages.
                    if (GlobalParam.langage == 0)
                    {
                        logoObj.SetActive(true);
                    }
                    else 
                    {
                        logoObjEn.SetActive(true);
                    }

                    // The logo fades out at 4.5 seconds and the scroll text starts at 7 seconds;
                    // endCountFlg blocks every later SetTerop call.
                    Invoke("DeedTextDell", 4.5f);
                    Invoke("StartTextScrool",7.0f);
                    endCountFlg = true;
                }
                else
                {

                    //言語設定に合わせてテロップを更新
                    if (GlobalParam.langage == 0)
                    {
                        text.text = teropTextJp[count];
                    }
                    else 
                    {
                        text.text = teropTextEn[count];
                    }

                    count++;
                }
            }
            else
            {
                text.gameObject.GetComponent<TweenAlpha>().PlayReverse();
                Invoke("SetTerop", 2.0f);
                count++;
            }
        }
    }

    //終了テロップの演出
    void DeedTextDell()
    {
        if (GlobalParam.langage == 0)
        {
            logoObj.GetComponent<TweenAlpha>().PlayReverse();
        }else 
        {
            logoObjEn.GetComponent<TweenAlpha>().PlayReverse();
        }
    }

    void StartTextScrool()
    {
        //通常テロップを非表示
        text.gameObject.SetActive(false);
        //ストーリーテロップ表示
        scroolText.SetActive(true);
        sprite.gameObject.SetActive(true);

        audio.Play();
    }
}
