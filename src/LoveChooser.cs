/*
 * Handles the love-interest choice. Each of the three buttons stores a Love value on GameManager,
 * starts the game through Menu.LoadGame, then rewrites every loaded Text object, replacing the
 * braced placeholder tokens with a name and pronouns. The male and both choices use identical
 * replacements; the female choice uses the other set.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoveChooser : MonoBehaviour
{
    public Button male;
    public Button female;
    public Button both;

    private void Start()
    {
        male.onClick.AddListener(MaleClick);
        female.onClick.AddListener(FemaleClick);
        both.onClick.AddListener(BothClick);

    }

    void BothClick()
    {
        // Any gets the same text as Male but is stored as its own value, so GameManager.pages
        // returns pagesVivienne for it.
        GameManager.instance.loveInterest = Love.Any;
        FindObjectOfType<Menu>().LoadGame();

        // FindObjectsOfTypeAll also returns inactive Text objects, so hidden dialogue boxes have
        // their placeholders replaced now as well.
        var allTextObjects = Resources.FindObjectsOfTypeAll<Text>();
        
        foreach(Text t in allTextObjects)
        {
            // Replace is case-sensitive, so each capitalised token such as {His/Her} needs its own
            // line; a text with no tokens comes back unchanged.
            t.text = t.text.Replace("{Isabella/Taylor}", "Taylor");
            t.text = t.text.Replace("{him/her}", "him");
            t.text = t.text.Replace("{his/her}", "his");
            t.text = t.text.Replace("{His/Her}", "His");
            t.text = t.text.Replace("{he/she}", "he");
            t.text = t.text.Replace("{She/He}", "He");
            t.text = t.text.Replace("{He/She}", "He");
        }

    }

    void FemaleClick()
    {
        GameManager.instance.loveInterest = Love.Female;
        FindObjectOfType<Menu>().LoadGame();

        var allTextObjects = Resources.FindObjectsOfTypeAll<Text>();

        foreach (Text t in allTextObjects)
        {
            t.text = t.text.Replace("{Isabella/Taylor}", "Isabella");
            t.text = t.text.Replace("{him/her}", "her");
            t.text = t.text.Replace("{his/her}", "her");
            t.text = t.text.Replace("{His/Her}", "Her");
            t.text = t.text.Replace("{he/she}", "she");
            t.text = t.text.Replace("{She/He}", "She");
            t.text = t.text.Replace("{He/She}", "She");
        }

    }

    void MaleClick()
    {
        GameManager.instance.loveInterest = Love.Male;
        FindObjectOfType<Menu>().LoadGame();
        print(Resources.FindObjectsOfTypeAll<Text>().Length);

        var allTextObjects = Resources.FindObjectsOfTypeAll<Text>();

        foreach (Text t in allTextObjects)
        {
            t.text = t.text.Replace("{Isabella/Taylor}", "Taylor");
            t.text = t.text.Replace("{him/her}", "him");
            t.text = t.text.Replace("{his/her}", "his");
            t.text = t.text.Replace("{His/Her}", "His");
            t.text = t.text.Replace("{he/she}", "he");
            t.text = t.text.Replace("{He/She}", "He");
            t.text = t.text.Replace("{She/He}", "He");
        }

    }
}
