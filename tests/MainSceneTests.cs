/*
 * Plays the Main scene through Play's typed commands and checks the printed Screen and the console
 * Log for the menu, the credits, the love chooser and the first pages, plus the Basics and
 * Sequences scenes. Each test starts with Start or Begin, which installs a new console writer and
 * a new Player, so Log holds only that test's output. Screen is only what the last command
 * printed. The waits set how far a fade or delay has run when the screen is read.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MainSceneTests
{
    [Fact]
    public void StartShowsTheMenuAndFadesTheIntroIn()
    {
        Start();
        // Do returns only the screen printed after its last command, so the three menu buttons
        // must be listed once 2.5 s of game time have passed.
        Assert.Contains("buttons: play, quit, credits", Do("wait 2.5"));
        Assert.Contains("audio AudioManager: play menuIntro", Log);
        // Log keeps every line since Start, while Screen is only the latest print; the music start
        // is looked for in the Log and its 0.3 volume on the current screen.
        Assert.Contains("audio AudioManager: menuIntro at 0.3", Screen);
    }

    [Fact]
    public void CreditsOpenBehindTheOverlayAndAnyKeyClosesThem()
    {
        Start();
        // Half a second after pressing credits the overlay reads 0.5 and the credits image is
        // still absent; it only shows up 1.1 s after the press.
        Assert.Contains("overlay 0.5", Do("press credits", "wait 0.5"));
        Assert.DoesNotContain("creditsImage", Screen);
        Assert.Contains("image creditsImage", Do("wait 0.6"));
        // The "\n" after 0 stops "overlay 0.5" or any other partial alpha from matching, so the
        // overlay must be fully clear again.
        Assert.Contains("overlay 0\n", Do("wait 1"));
        // Space stands for any key; 2.1 s after it the credits image is gone and the overlay is
        // clear.
        Do("key Space", "wait 1.1");
        Assert.DoesNotContain("creditsImage", Do("wait 1"));
        Assert.Contains("overlay 0\n", Screen);
    }

    [Fact]
    public void QuitEndsThePlayer()
    {
        Start();
        Do("press quit");
        // Pressing quit is expected to set the player's static quit flag rather than print a
        // screen.
        Assert.True(Player.quit);
    }

    [Fact]
    public void PlayShowsTheLoveChooser()
    {
        Start();
        // At 0.9 s after play the chooser buttons are still hidden, and by 2.1 s they are shown
        // with the overlay clear again.
        Assert.DoesNotContain("male", Do("press play", "wait 0.9"));
        Assert.Contains("male, female, both", Do("wait 1.2"));
        Assert.Contains("overlay 0\n", Screen);
    }

    /// <summary>
    /// Each row gives a chooser button, the Love value it must set, the name and object pronoun
    /// that must appear in Page18's first two boxes, and the page list whose Page1 must be loaded.
    /// </summary>
    [Theory]
    [InlineData("male", Love.Male, "Taylor", "him", "Hunter")]
    [InlineData("female", Love.Female, "Isabella", "her", "Vivienne")]
    [InlineData("both", Love.Any, "Taylor", "him", "Vivienne")]
    public void ChoosingFillsEveryTextAndLoadsTheFirstPageOfItsList(string button, Love love, string name, string him, string list)
    {
        Start();
        Do("press play", "wait 2", "press " + button, "wait 0.9");
        Assert.Equal(love, GameManager.instance.loveInterest);
        var texts = Resources.FindObjectsOfTypeAll<Text>().Select(t => t.text).ToList();
        // FindObjectsOfTypeAll also returns texts that are not on screen, so every page's "{"
        // placeholders must be filled as soon as the choice is made.
        Assert.DoesNotContain(texts, t => t.Contains("{"));
        Assert.Contains($"Page18 dialogueBoxes[0] {name}", texts);
        Assert.Contains($"Page18 dialogueBoxes[1] {him}", texts);
        // 0.9 s after the choice Page1 is not drawn yet, and 0.2 s later it is.
        Assert.DoesNotContain("Page1", Screen);

        Assert.Contains("image Page1", Do("wait 0.2"));
        // The page's parent is named from the list and "Page1", which shows which list was loaded.
        Assert.Equal(list + " Page1", Find<PageBehaviour>().transform.parent.name);
        Assert.False(Find<Menu>().canvas.enabled);
        Assert.False(Find<LoveChooser>().GetComponent<Canvas>().enabled);
        Assert.DoesNotContain("buttons", Screen);
    }

    [Fact]
    public void APageTakesTapsOnlyOnceTheOverlayHasHiddenAndLeavesBehindIt()
    {
        // Thirteen skips leave Page14 showing, so one more KeypadEnter brings in Page15.
        Begin("female", 13);
        Assert.Contains("image Page15", Do("key KeypadEnter", "wait 1.1"));
        // This click comes 1.2 s after the key press, while the overlay is still going, so
        // progress must stay 0 and no box may appear.
        Tap(1, 0.1);
        Assert.Equal(0, Find<Page15>().currentProgress);
        Assert.DoesNotContain("dialogueBoxes", Screen);

        Do("wait 1");
        Assert.Contains("Page15 dialogueBoxes[0]", Tap(1, 0.1));
        Assert.Contains("Page15 dialogueBoxes[1]", Tap(1, 0.1));
        // The third tap ends the page: half a second in, the overlay is at 0.5 and Page15 is still
        // drawn behind it.
        Assert.Contains("overlay 0.5", Tap(1, 0.5));
        Assert.Contains("image Page15", Screen);
        Assert.Contains("image Page16", Do("wait 0.6"));
        Assert.DoesNotContain("Page15", Screen);
    }

    [Fact]
    public void KeypadEnterSkipsToTheNextPage()
    {
        // With no skips Page1 is showing; currentPage counts from 0, so moving on to Page2 makes
        // it 1.
        Begin("female");
        Assert.Contains("image Page2", Do("key KeypadEnter", "wait 1.1"));
        Assert.DoesNotContain("image Page1 ", Screen);
        Assert.Equal(1, GameManager.instance.currentPage);
    }

    [Fact]
    public void PartnerNameAndPronounsFollowTheChoice()
    {
        Begin("male");
        var page = Find<PageBehaviour>();
        Assert.Equal("Taylor him his he His He", string.Join(" ", page.PartnerName, page.PartnerPronoun,
            page.PartnerPossessivePronoun, page.PartnerSubjectPronoun,
            page.PartnerPossessivePronounCaps, page.PartnerSubjectPronounCaps));
        // Changing loveInterest after the page exists must change every answer at once, here to
        // Isabella and the female pronouns.
        GameManager.instance.loveInterest = Love.Any;
        Assert.Equal("Isabella her her she Her She", string.Join(" ", page.PartnerName, page.PartnerPronoun,
            page.PartnerPossessivePronoun, page.PartnerSubjectPronoun,
            page.PartnerPossessivePronounCaps, page.PartnerSubjectPronounCaps));
    }

    [Fact]
    public void AButtonThatIsNotShownCannotBePressed()
    {
        Start();
        // The male button is not on screen yet, so the press is refused with exactly this line and
        // no page loads during the next 1.5 s.
        Assert.Equal("can't press male\n", Do("press male"));
        Assert.DoesNotContain("Page1", Do("wait 1.5"));
        Assert.Contains("overlay 0\n", Screen);
    }

    [Fact]
    public void BasicsSwingsBothCubesForever()
    {
        Start("Basics");
        // Positions print with two decimals; cubeB sits at (0, 2, 0) both at 1 s and at 11 s.
        Assert.Contains("cubeA at (-4.00, 2.00, 0.00)", Do("wait 1"));
        Assert.Contains("cubeB at (0.00, 2.00, 0.00)", Screen);
        Assert.Contains("cubeA at (-2.00, 0.00, 0.00)", Do("wait 1"));
        Assert.Contains("cubeB at (0.00, 2.00, 0.00)", Do("wait 9"));
    }

    [Fact]
    public void SequencesMovesTurnsAndScalesInFourYoyoLoops()
    {
        Start("Sequences");
        // The target is at (2, 2, 0) at 1 s, moves to (4, 2, 0) and squashes to a y scale of 0.2
        // at 2 s, and is back at (2, 2, 0) with full scale at 5 s. At 8 s it rests at the origin
        // with no rotation, and it is still there at 9 s.
        Assert.Contains("target at (2.00, 2.00, 0.00), rotation (0.00, 135.00, 0.00), scale (1.00, 1.00, 1.00)", Do("wait 1"));
        Assert.Contains("target at (4.00, 2.00, 0.00), rotation (0.00, 135.00, 0.00), scale (1.00, 0.20, 1.00)", Do("wait 1"));
        Assert.Contains("target at (2.00, 2.00, 0.00), rotation (0.00, 135.00, 0.00), scale (1.00, 1.00, 1.00)", Do("wait 3"));
        Assert.Contains("target at (0.00, 0.00, 0.00), rotation (0.00, 0.00, 0.00), scale (1.00, 1.00, 1.00)", Do("wait 3"));
        Assert.Contains("target at (0.00, 0.00, 0.00)", Do("wait 1"));
    }
}
