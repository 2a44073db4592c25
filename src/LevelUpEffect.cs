/*
 * Finishes a level-up or class-change animation. ShowEffect and ClassChangeShowEffect complete and
 * clear the typewriter label, then schedule their hide method two seconds later. HideEffect closes
 * the level-up window, restores the back collider, refreshes the unit window with -1, has the
 * trainer show its finish text, and raises GlobalParam.WindowOpenCount. HideClassChangeEff hands
 * control back to the trainer.
 */
using UnityEngine;

public class LevelUpEffect : MonoBehaviour
{
    public GameObject LevelUpWindow;
    public GameObject backCollider;
    public UnitWindowController unitWindowControoler;

    public TraningControoler torecon;

    public UILabel text;

    public TraningControoler traningControoler;

    private void ShowEffect()
    {
        text.gameObject.GetComponent<TypewriterEffect>().Finish();
        text.text = string.Empty;

        Invoke("HideEffect", 2);
    }

    private void ClassChangeShowEffect()
    {
        text.gameObject.GetComponent<TypewriterEffect>().Finish();
        text.text = string.Empty;

        Invoke("HideClassChangeEff", 2);
    }

    public void HideEffect()
    {
        gameObject.SetActive(false);
        LevelUpWindow.SetActive(false);
        backCollider.SetActive(true);

        unitWindowControoler.ShowUnitWindow(-1);


        torecon.ShowFinishText();

        // Raised here; TraningControoler.FinishTextEnd lowers it after the finish text.
        GlobalParam.WindowOpenCount++;
    }

    public void HideClassChangeEff()
    {
        traningControoler.HideClassChangeEffect();
    }
}
