// The game's scenes, built in code in the state that the Unity scenes would hold them, and registered
// for SceneManager.LoadScene. Art and sounds are blank placeholders named after their fields.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Fill adds entry i of this array to a dialogue box's text, wrapping by index modulo the array
    /// length, so with seven entries box 7 gets the first entry again.
    /// </summary>
    static readonly string[] placeholders = { "{Isabella/Taylor}", "{him/her}", "{his/her}", "{His/Her}", "{he/she}", "{She/He}", "{He/She}" };

    /// <summary>
    /// What each page's lists hold, one letter an entry: b an inactive dialogue box, B an active
    /// one, m a message image.
    /// </summary>
    static readonly Dictionary<string, string> lists = new Dictionary<string, string>
    {
        ["Page1.dialogueBoxes"] = Boxes(6),
        ["Page2.dialogueBoxes"] = "B" + Boxes(23),
        ["Page3.dialogueBoxes"] = "B" + Boxes(20),
        ["Page4.dialogueBoxes"] = Boxes(4),
        ["Page5.dialogueBoxes"] = Boxes(35),
        ["Page6.dialogueBoxes"] = Boxes(2),
        ["Page7.dialogueBae"] = "mmbbb",
        ["Page7.dialogueYuuto"] = "mmmmmmmmbb",
        ["Page9.dialogueBoxes"] = Boxes(5),
        ["Page10.dialogueBoxes"] = Boxes(15),
        ["Page12.dialogueBoxes"] = Boxes(2),
        ["Page13.dialogueBoxes"] = Boxes(3),
        ["Page13.dialogueBoxesYuuto"] = "mmmmmbmb",
        ["Page13.dialogueBoxesBae"] = "bmmbmmb",
        ["Page14.dialogueBoxes"] = Boxes(3),
        ["Page15.dialogueBoxes"] = Boxes(2),
        ["Page17.dialogueBoxes"] = Boxes(7),
        ["Page18.dialogueBoxes"] = Boxes(8),
    };

    /// <summary>
    /// Boxes(3) gives "bbb", three inactive boxes; Page2 and Page3 put a "B" in front, so their
    /// first box starts active.
    /// </summary>
    static string Boxes(int count) => new string('b', count);

    public static void Register()
    {
        SceneManager.Register("Main", MainScene);
        SceneManager.Register("Basics", () =>
        {
            var basics = new GameObject("Basics").AddComponent<Basics>();
            basics.cubeA = Cube("cubeA", new Vector3(-2, 0, 0));
            basics.cubeB = Cube("cubeB", new Vector3(2, 0, 0));
        });
        SceneManager.Register("Sequences", () => new GameObject("Sequences").AddComponent<Sequences>().target = Cube("target", Vector3.zero));
    }

    static void MainScene()
    {
        // Both sources are set before Fill, which skips fields that are not null, so Fill leaves
        // them alone and fills only the remaining fields, such as the clips.
        var audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        audio.source = audio.gameObject.AddComponent<AudioSource>();
        audio.freakoutSource = Child(audio.transform, "freakout").AddComponent<AudioSource>();
        Fill(audio, audio.transform, "");
        // The freakout clip exists only once Fill has made a placeholder for it, so this line must
        // come after Fill; the source then plays at volume 0.
        audio.freakoutSource.clip = audio.freakoutClip;
        audio.freakoutSource.volume = 0;
        audio.freakoutSource.Play();

        var ui = new GameObject("UIManager").AddComponent<UIManager>();
        ui.overlay = Picture(ui.transform, "overlay", 0);
        ui.overlay.color = new Color(0, 0, 0, 0);

        var game = new GameObject("GameManager").AddComponent<GameManager>();
        game.pagesVivienne = Pages("Vivienne");
        game.pagesHunter = Pages("Hunter");

        var menu = OnCanvas<Menu>("Menu", true);
        menu.creditsImage.color = Color.white;
        menu.creditsImage.enabled = false;
        // Player.Shown hides everything under a disabled Canvas, so none of the chooser's images,
        // texts or buttons appear until its canvas is enabled.
        OnCanvas<LoveChooser>("LoveChooser", false);
    }

    /// <summary>
    /// The Canvas and the script share one object, so everything Fill makes becomes a child of the
    /// canvas and hides with it. The empty page prefix gives labels a leading space: a Text field
    /// named info reads " info".
    /// </summary>
    static T OnCanvas<T>(string name, bool shown) where T : MonoBehaviour
    {
        var canvas = new GameObject(name).AddComponent<Canvas>();
        canvas.enabled = shown;
        var script = canvas.gameObject.AddComponent<T>();
        Fill(script, canvas.transform, "");
        return script;
    }

    static Page[] Pages(string list) => Enumerable.Range(1, 18).Select(n => MakePage(list, n)).ToArray();

    /// <summary>
    /// The Page on a parent whose child 0, inactive, holds the PageN script and the background.
    /// </summary>
    static Page MakePage(string list, int n)
    {
        var page = new GameObject($"{list} Page{n}").AddComponent<Page>();
        // The content child starts inactive, so Engine.Awaken skips it, and its PageN script gets
        // Awake only when a later SetActive(true) shows it.
        var content = Child(page.transform, $"Page{n}", false);
        content.AddComponent<Image>().sprite = new Sprite { name = $"Page{n}" };
        // The type is looked up by name in Page's assembly, so a PageBehaviour class named Page1
        // to Page18 must exist for each n.
        var script = (PageBehaviour)content.AddComponent(typeof(Page).Assembly.GetType($"Page{n}"));
        // The page name prefixes every label: box 2 of Page3's dialogueBoxes reads "Page3
        // dialogueBoxes[2] {his/her}".
        Fill(script, content.transform, $"Page{n}");
        Arrange(script);
        return page;
    }

    /// <summary>
    /// Gives each empty public field of the script a placeholder of its type, named after it.
    /// </summary>
    static void Fill(Component script, Transform parent, string page)
    {
        // DeclaredOnly limits this to fields declared on the script's own class, so public fields
        // inherited from a base class are not filled.
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (field.GetValue(script) != null) continue;
            string name = field.Name;
            // The switch tests the field type's simple name. A List<GameObject> field is named
            // List`1, so it passes every named case and reaches the lists lookup, keyed by class
            // and field. For example, "Page7.dialogueYuuto" holds "mmmmmmmmbb", which gives eight
            // transparent messages and then two inactive boxes. Box index 8 gets placeholders[8 %
            // 7], which is "{him/her}". The field must accept a List<GameObject>.
            object value = field.FieldType.Name switch
            {
                nameof(Sprite) => new Sprite { name = name },
                nameof(AudioClip) => new AudioClip { name = name },
                nameof(AudioSource) => parent.gameObject.AddComponent<AudioSource>(),
                nameof(Image) when name.StartsWith("message") => Message(parent, char.ToUpper(name[0]) + name.Substring(1), $"{page} {name}").GetComponent<Image>(),
                nameof(Image) => Picture(parent, name, 0, new Sprite { name = name }),
                nameof(Text) => Label(parent, $"{page} {name}", 0),
                nameof(Button) => Child(parent, Regex.Replace(name, "(dialogue)?button", "", RegexOptions.IgnoreCase)).AddComponent<Button>(),
                nameof(GameObject) => Box(parent, name, $"{page} {name}", false),
                _ when lists.TryGetValue($"{script.GetType().Name}.{name}", out var kinds) => kinds.Select((kind, i) => kind == 'm'
                    ? Message(parent, $"{name}[{i}]", $"{page} {name}[{i}]")
                    : Box(parent, $"{name}[{i}]", $"{page} {name}[{i}] {placeholders[i % placeholders.Length]}", kind == 'B')).ToList(),
                _ => null,
            };
            // A field of any other type gives null and stays unset. Button objects are named with
            // an optional "dialogue" and then "button" removed, ignoring case, so dialogueButtonA1
            // becomes A1 and selectPasta keeps its name.
            if (value != null) field.SetValue(script, value);
        }
    }

    /// <summary>
    /// Images that a step fades out or disables start shown; buttons that a step shows start hidden,
    /// under the object that shows them.
    /// </summary>
    static void Arrange(PageBehaviour script)
    {
        switch (script)
        {
            // Both images start opaque; the front image and the sink start disabled, so once the
            // page shows, only partnerImageBack is listed.
            case Page2 p:
                p.partnerImageBack.color = p.sinkImage.color = Color.white;
                p.partnerImageFront.enabled = p.sinkImage.enabled = false;
                break;
            case Page3 p:
                p.partnerImage.color = p.foodImage.color = Color.white;
                // Fill made each GameObject field an inactive box, so buttons moved under one stay
                // hidden until that object is activated.
                Under(p.selectionObj, p.selectPasta, p.selectSalad, p.selectVegetable);
                break;
            case Page4 p:
                Under(p.dialogueBox, p.dialogueButton1, p.dialogueButton2);
                Under(p.dialogueBoxA, p.dialogueButtonA1, p.dialogueButtonA2);
                Under(p.dialogueBoxAA, p.dialogueButtonAA1);
                Under(p.dialogueBoxBA, p.dialogueButtonBA1);
                break;
            case Page5 p:
                Hide(p.buttonA, p.buttonB);
                break;
            case Page7 p:
                Hide(p.phoneAway, p.yuuto, p.bae);
                break;
            case Page10 p:
                p.vivienneImage.color = Color.white;
                break;
            case Page12 p:
                Hide(p.lettuce, p.water);
                break;
            case Page13 p:
                Hide(p.msgYuuto, p.msgBae, p.msgNobody);
                break;
            case Page17 p:
                p.audioSource.clip = new AudioClip { name = "ceilingSound" };
                Ceiling(p.ceiling);
                break;
            case Page18 p:
                Ceiling(p.ceiling);
                break;
        }
    }

    /// <summary>
    /// Setting transform.parent moves each button out of the page content's children, so
    /// activeInHierarchy, and with it Player.Shown, follows the new parent.
    /// </summary>
    static void Under(GameObject parent, params Button[] buttons)
    {
        foreach (var button in buttons) button.transform.parent = parent.transform;
    }

    static void Hide(params Button[] buttons)
    {
        foreach (var button in buttons) button.gameObject.SetActive(false);
    }

    static void Ceiling(Image ceiling)
    {
        ceiling.color = Color.white;
        ceiling.gameObject.SetActive(false);
    }

    static GameObject Child(Transform parent, string name, bool active = true)
    {
        var child = new GameObject(name);
        // The parent is set before SetActive, so the Engine.Awaken that SetActive calls sees the
        // child's real activeInHierarchy; under an inactive parent nothing wakes.
        child.transform.parent = parent;
        child.SetActive(active);
        return child;
    }

    static Image Picture(Transform parent, string name, float alpha, Sprite sprite = null)
    {
        var image = Child(parent, name).AddComponent<Image>();
        image.color = new Color(1, 1, 1, alpha);
        image.sprite = sprite;
        return image;
    }

    static Text Label(Transform parent, string text, float alpha)
    {
        var label = Child(parent, "text").AddComponent<Text>();
        label.text = text;
        label.color = new Color(1, 1, 1, alpha);
        return label;
    }

    /// <summary>
    /// A dialogue box: an image with a text child.
    /// </summary>
    static GameObject Box(Transform parent, string name, string text, bool active)
    {
        var box = Picture(parent, name, 1).gameObject;
        Label(box.transform, text, 1);
        // The box and its opaque label are built active, and only then is the box set to the
        // requested state; an inactive box hides its label through activeInHierarchy.
        box.SetActive(active);
        return box;
    }

    /// <summary>
    /// A message on a phone: an image with a text child, both clear until a step fades them in.
    /// </summary>
    static GameObject Message(Transform parent, string name, string text)
    {
        // Unlike a box, a message stays active: only its alpha hides it, so fading the image and
        // its label up shows them.
        var message = Picture(parent, name, 0).gameObject;
        Label(message.transform, text, 0);
        return message;
    }

    static Transform Cube(string name, Vector3 position)
    {
        var cube = new GameObject(name).transform;
        cube.position = position;
        return cube;
    }
}
