/*
 * Takes each story page in turn: Begin skips to it, then taps, button presses and waits check
 * which dialogue boxes, images, sounds and buttons it shows, and in what order. Begin(love, n)
 * presses play, picks the love interest and skips n pages with KeypadEnter, so the page under test
 * is Page n+1. Tap clicks and then waits, 3 s unless told otherwise, and returns only the last
 * screen: a short wait catches a fade part-way, a long one its end. Count searches the whole Log,
 * which each Start replaces, so sound and restart counts cover only the current game.
 */
using System.Text.RegularExpressions;
using Xunit;
using static Play;

public class PageTests
{
    /// <summary>
    /// Regex.Escape makes the text match literally, so dots and brackets count as themselves;
    /// matches do not overlap.
    /// </summary>
    static int Count(string logged) => Regex.Matches(Log, Regex.Escape(logged)).Count;

    [Fact]
    public void Page1ShowsFiveBoxesThenThePhoneWithTapsBlockedThenTheLastBox()
    {
        Begin("female");
        // Five taps bring up boxes 0 to 4; the sixth starts the phone, seen at alpha 0.5 half a
        // second in.
        Assert.Contains("Page1 dialogueBoxes[4]", Tap(5));
        Assert.Contains("image phoneImage (phoneImage) 0.5", Tap(1, 0.5));
        Tap(1, 1);
        // Progress is still 6 after this extra tap, so a tap while the phone is up does not
        // advance.
        Assert.Equal(6, Find<Page1>().currentProgress);
        // The next tap finds the phone at half alpha again, and box 5 appears only a second later,
        // once the phone has gone.
        Assert.Contains("image phoneImage (phoneImage) 0.5", Tap(1, 0.5));
        Assert.DoesNotContain("Page1 dialogueBoxes[5]", Screen);
        Assert.Contains("Page1 dialogueBoxes[5]", Do("wait 1"));
        Assert.DoesNotContain("phoneImage", Screen);
        // After the last box, one tap clears the boxes and the next loads Page2.
        Assert.DoesNotContain("dialogueBoxes", Tap());
        Assert.Contains("image Page2", Tap());
    }

    [Fact]
    public void Page2SwapsTaylorsBackForHisFrontThenDipsToTheSinkAndSpill()
    {
        Begin("male", 1);
        // Page2 opens with Taylor's back sprite fully shown.
        Assert.Contains("image partnerImageBack (taylorSpriteBack) 1", Screen);
        Assert.Contains("Page2 dialogueBoxes[10]", Tap(10));
        // The tap after box 10 swaps the back sprite for the front one and brings in the coffee
        // cup.
        Tap(1, 2);
        Assert.Contains("image partnerImageFront (taylorSpriteFront) 1", Screen);
        Assert.Contains("image coffeeCup (coffeeCup) 1", Screen);
        Assert.DoesNotContain("partnerImageBack", Screen);
        Assert.Contains("Page2 dialogueBoxes[21]", Tap(10));
        Assert.DoesNotContain("partnerImageFront", Screen);
        Tap(2);
        Tap(1, 0.5);
        // Two half-second taps and one of 0.48 s lead into a dip where the overlay reads 1. After
        // 2.5 s more, the sink, box 23 and the spill are shown together.
        Assert.Contains("overlay 1", Tap(1, 0.48));
        Assert.Contains("image sinkImage (sinkImage) 1", Do("wait 2.5"));
        Assert.Contains("Page2 dialogueBoxes[23]", Screen);
        Assert.Contains("image coffeeSpill (coffeeSpill) 1", Screen);
        Assert.Contains("image Page3", Tap());
    }

    [Theory]
    [InlineData("male", "selectPasta", "pastaSprite")]
    [InlineData("female", "selectSalad", "saladSprite")]
    [InlineData("both", "selectVegetable", "vegetableSprite")]
    public void Page3SetsTheMealAndShowsThePartnerSadThenCrying(string love, string meal, string sprite)
    {
        // An empty string marks the female row: her partner sprites are "sad" and "cry" and she
        // gets box 12. The other rows get the taylor sprites and a line of Taylor's text.
        string taylor = love == "female" ? "" : "taylor";
        Begin(love, 2);
        Tap(7);
        // The tap after seven more shows all three meal buttons, whichever love was chosen.
        Assert.Contains("buttons: selectPasta, selectSalad, selectVegetable", Tap());
        // The row's meal button sets the food sprite, and the partner's food appears with it
        // within 2.5 s.
        Assert.Contains($"image foodImage ({sprite}) 1", Do("press " + meal, "wait 2.5"));
        Assert.Contains("image partnersFoodImage (partnersFoodImage) 1", Screen);
        Tap();
        Assert.Contains("image speechBlur1 (speechBlur1) 1", Tap(1, 1.5));
        Assert.Contains($"image partnerImage ({(taylor == "" ? "sad" : "taylorSad")}) 1", Tap());
        Assert.Contains("image beerGlass", Screen);
        Assert.Contains(taylor == "" ? "Page3 dialogueBoxes[12]" : "He saws a piece of breast", Tap(2));
        Assert.Contains($"image partnerImage ({(taylor == "" ? "cry" : "taylorCry")}) 1", Tap(4));
        // The "\n" keeps chewingSoundClip2 out of the first count, so the plain clip must play
        // twice and the second clip once.
        Assert.Equal(2, Count("one shot chewingSoundClip\n"));
        Assert.Equal(1, Count("one shot chewingSoundClip2"));
        Assert.Contains("Page3 dialogueBoxes[20]", Tap(5));
        // The trailing space matches only the partnerImage object, not longer names that begin
        // with it.
        Assert.DoesNotContain("partnerImage ", Screen);
        Assert.DoesNotContain("dialogueBoxes", Tap(1, 0.5));
        Assert.Contains("image Page4", Do("wait 1"));
    }

    [Fact]
    public void Page4PlaysEachReplyPathWithATonePerMessage()
    {
        // Each tuple holds the reply buttons pressed in turn, how many message tones the whole
        // path plays, and the message it must end on.
        foreach (var (replies, tones, last) in new[] { ("1 A1 AA1", 11, "messageAAA3"), ("1 A2", 9, "messageAB3"), ("2 BA1", 8, "messageAAA2") })
        {
            // Begin calls Start, which starts a new Log, so each path's tones are counted on their
            // own.
            Begin("female", 3);
            Assert.Contains("text: Page4 dialogueBoxCeiling", Tap());
            Tap();
            // After the ceiling text and one more tap, the first two reply buttons are up within
            // 4.5 s.
            Assert.Contains("buttons: 1, 2", Tap(1, 4.5));
            foreach (var reply in replies.Split(' ')) Do("press " + reply, "wait 3.5");
            Assert.Equal(tones, Count("one shot messageTone"));
            Assert.Contains("Page4 " + last, Screen);
            Tap(1, 0.5);
            // After the chat, box 0 shows with no box 1 and no message text left on screen.
            Assert.Contains("Page4 dialogueBoxes[0]", Tap(1, 4));
            Assert.DoesNotContain("dialogueBoxes[1]", Screen);
            Assert.DoesNotContain("Message", Screen);
            Assert.Contains("Page4 dialogueBoxes[3]", Tap(3));
            Assert.Contains("image Page5", Tap());
        }
    }

    [Fact]
    public void Page5WaitsForAButtonBetweenBoxesNineAndTen()
    {
        Begin("female", 4);
        Assert.Contains("Page5 dialogueBoxes[9]", Tap(10));
        // After box 9 the next tap shows buttons A and B instead of a box, and further taps show
        // nothing until one is pressed.
        Assert.Contains("buttons: A, B", Tap());
        Assert.DoesNotContain("dialogueBoxes", Tap());
        Assert.Contains("Page5 dialogueBoxes[10]", Do("press B", "wait 0.5"));
        Assert.DoesNotContain("buttons", Screen);
        // Once B is pressed the buttons go, and 24 taps walk from box 10 to box 34.
        Assert.Contains("Page5 dialogueBoxes[34]", Tap(24));
        Assert.Contains("image Page6", Tap());
    }

    [Fact]
    public void Page6MovesOnToBoxOneWhenAFoodIsPicked()
    {
        Begin("female", 5);
        Assert.Contains("Page6 dialogueBoxes[0]", Tap());
        Assert.Contains("buttons: selectApple, selectCelery, selectChicken, selectSandwich", Tap());
        // Picking any food hides the four buttons and brings box 1.
        Assert.Contains("Page6 dialogueBoxes[1]", Do("press selectChicken", "wait 0.5"));
        Assert.DoesNotContain("buttons", Screen);
        Assert.Contains("image Page7", Tap());
    }

    [Fact]
    public void Page7FollowsThePhoneChoice()
    {
        // Each choice gets a fresh game, because Begin starts over.
        foreach (var choice in new[] { "bae", "yuuto", "phoneAway" })
        {
            Begin("female", 6);
            Assert.Contains("text: Page7 dialogueBoxCeiling", Tap());
            Assert.Contains("buttons: phoneAway, yuuto, bae", Tap(1, 1.5));
            Do("press " + choice, "wait 7.5");
            if (choice == "bae")
            {
                // With bae, 7.5 s after the choice the second Bae text is up and two message tones
                // have played. The phone image is still shown at box 4.
                Assert.Contains("text: Page7 dialogueBae[1]", Screen);
                Assert.Equal(2, Count("one shot messageTone"));
                Assert.Contains("Page7 dialogueBae[2]", Tap());
                Assert.Contains("Page7 dialogueBae[4]", Tap(2));
                Assert.Contains("image phoneImage", Screen);
            }
            else if (choice == "yuuto")
            {
                Assert.Contains("text: Page7 dialogueYuuto[4]", Screen);
                // Yuuto's texts come on timers: 6.5 s after a tap the seventh has replaced the
                // fourth.
                Assert.Contains("text: Page7 dialogueYuuto[7]", Tap(1, 6.5));
                Assert.DoesNotContain("dialogueYuuto[4]", Screen);
                Assert.Contains("Page7 dialogueYuuto[9]", Tap(1, 1.5));
                Assert.DoesNotContain("phoneImage", Tap());
            }
            else
            {
                Assert.Contains("Page7 phoneAwayDialogue", Screen);
                // Putting the phone away leaves no phone image two taps later.
                Assert.DoesNotContain("phoneImage", Tap(2));
            }
            Assert.Contains("image Page8", Tap());
        }
    }

    [Theory]
    [InlineData(7, 8)]
    [InlineData(10, 11)]
    public void Pages8And11PauseOnceThenMoveOn(int skip, int page)
    {
        // Skipping 7 or 10 pages lands on Page8 or Page11.
        Begin("female", skip);
        // "overlay 0." matches any partial alpha, so the first tap must not start a fade. Progress
        // becomes 1 with taps still allowed, and the second tap loads the next page.
        Assert.DoesNotContain("overlay 0.", Tap(1, 0.5));
        Assert.Equal(1, Find<PageBehaviour>().currentProgress);
        Assert.True(Find<PageBehaviour>().canProgress);
        Assert.Contains($"image Page{page + 1}", Tap());
    }

    [Fact]
    public void Page9FadesVivienneInAndLightsHerCigarette()
    {
        Begin("female", 8);
        Assert.DoesNotContain("vivienneImage", Tap(2));
        // Two taps in, the freakout source plays at 0.4 before Vivienne is shown.
        Assert.Contains("audio freakout: freakoutClip at 0.4", Screen);
        Assert.Contains("image vivienneImage (vivienneImage) 1", Tap(1, 1.5));
        // Her sprite changes to the cigarette with box 3, and the lighter sound plays exactly
        // once.
        Assert.Contains("image vivienneImage (vivienneCig) 1", Tap(2));
        Assert.Contains("Page9 dialogueBoxes[3]", Screen);
        Assert.Equal(1, Count("one shot lighterSound"));
        Assert.Contains("Page9 dialogueBoxes[4]", Tap());
        Assert.Contains("image Page10", Tap());
    }

    [Fact]
    public void Page10RemovesVivienneInAFadeToBlack()
    {
        Begin("female", 9);
        // Vivienne is already on screen when Page10 opens.
        Assert.Contains("image vivienneImage", Screen);
        Assert.Contains("Page10 dialogueBoxes[3]", Tap(4));
        // During a 2.5 s tap after box 3 she is removed.
        Assert.DoesNotContain("vivienneImage", Tap(1, 2.5));
        Assert.Contains("Page10 dialogueBoxes[14]", Tap(11));
        Assert.Contains("image Page11", Tap());
    }

    [Fact]
    public void Page12GoesOnOnlyWithWater()
    {
        Begin("female", 11);
        Assert.Contains("buttons: lettuce, water", Tap());
        // Pressing lettuce leaves only the water button, and a tap shows no box until water is
        // pressed.
        Assert.Contains("buttons: water", Do("press lettuce", "wait 0.5"));
        Assert.DoesNotContain("dialogueBoxes", Tap());
        Assert.Contains("Page12 dialogueBoxes[0]", Do("press water", "wait 0.5"));
        Assert.Contains("Page12 dialogueBoxes[1]", Tap());
        Assert.Contains("image Page13", Tap());
    }

    [Fact]
    public void Page13BranchesOnWhoIsMessaged()
    {
        foreach (var who in new[] { "Nobody", "Bae", "Yuuto" })
        {
            Begin("female", 12);
            Assert.Contains("Page13 dialogueBoxes[1]", Tap(2));
            // The "\n" makes this match only a volume of exactly 0.
            Assert.Contains("audio freakout: freakoutClip at 0\n", Screen);
            Tap(1, 1.5);
            Assert.Contains("buttons: msgYuuto, msgBae, msgNobody", Tap());
            Do("press msg" + who, "wait 0.5");
            if (who == "Nobody")
            {
                Assert.Contains("Page13 dialogueBoxes[2]", Tap());
            }
            else if (who == "Bae")
            {
                Assert.Contains("Page13 dialogueBoxesBae[0]", Tap());
                // Bae's replies arrive as texts a fixed time after a tap: the third 2.5 s after
                // the first.
                Assert.Contains("text: Page13 dialogueBoxesBae[2]", Tap(1, 2.5));
                Assert.Contains("Page13 dialogueBoxesBae[3]", Tap());
                Assert.Contains("text: Page13 dialogueBoxesBae[5]", Tap(1, 2.5));
                Assert.Contains("Page13 dialogueBoxesBae[6]", Tap());
            }
            else
            {
                Assert.Contains("text: Page13 dialogueBoxesYuuto[3]", Tap(1, 4.5));
                // For Yuuto the first box must be gone by the time the next tap lands.
                Assert.DoesNotContain("dialogueBoxesYuuto[0]", Tap());
                Assert.Contains("text: Page13 dialogueBoxesYuuto[4]", Tap(1, 1.5));
                Assert.Contains("Page13 dialogueBoxesYuuto[5]", Tap());
                Assert.Contains("text: Page13 dialogueBoxesYuuto[6]", Tap(1, 1.5));
                Assert.Contains("Page13 dialogueBoxesYuuto[7]", Tap());
            }
            // reachedOut must end up true only after messaging Yuuto.
            Assert.Equal(who == "Yuuto", GameManager.instance.reachedOut);
            Assert.Contains("image Page14", Tap());
        }
    }

    [Fact]
    public void Page14FadesSlowlyToTheNextPage()
    {
        Begin("female", 13);
        Assert.Contains("Page14 dialogueBoxes[2]", Tap(3));
        // Two seconds after the last box Page14 is still drawn, and Page15 comes one second later.
        Assert.Contains("image Page14", Tap(1, 2));
        Assert.Contains("image Page15", Do("wait 1"));
    }

    [Fact]
    public void Page15LowersTheFreakoutSourceToAFifth()
    {
        Begin("female", 14);
        Assert.Contains("Page15 dialogueBoxes[1]", Tap(2));
        // Two taps in, the freakout source plays at 0.2.
        Assert.Contains("audio freakout: freakoutClip at 0.2", Screen);
        Assert.Contains("image Page16", Tap());
    }

    [Fact]
    public void Page16ShrinksTheBlurAndLeavesToPage17OnlyWhenReachedOut()
    {
        foreach (bool reachedOut in new[] { true, false })
        {
            Begin("female", 15);
            // reachedOut is set directly on GameManager, so both outcomes can be tried without
            // replaying Page13.
            GameManager.instance.reachedOut = reachedOut;
            Do("press blur", "press blur", "press blur");
            // Three blur presses log no restart; the fourth logs exactly one.
            Assert.Equal(0, Count("restart game"));
            Do("press blur");
            Assert.Equal(1, Count("restart game"));
            // The blur button prints its scale, 0.41 after the presses, next to the nothing
            // button.
            Assert.Contains("buttons: blur (scale 0.41), nothing", Tap());
            Do("press nothing", "wait 2.5");
            // Pressing nothing leads to Page17 if reachedOut is set, otherwise to Page18, and the
            // freakout source is at 0 either way.
            Assert.Contains(reachedOut ? "image Page17" : "image Page18", Screen);
            Assert.Contains("audio freakout: freakoutClip at 0\n", Screen);
        }
    }

    [Fact]
    public void Page17EndsUnderTheCeilingAndReturnsToAWorkingMenu()
    {
        Begin("female", 16);
        Assert.Contains("image phoneImage (phoneImage) 1", Tap(2));
        Assert.Contains("Page17 dialogueBoxes[3]", Tap(2));
        Assert.Contains("Page17 dialogueBoxes[4]", Tap(1, 7.5));
        // The ceiling comes up during two taps of 6.5 s, and its sound plays once.
        Assert.Contains("image ceiling (ceiling) 1", Tap(2, 6.5));
        Assert.Equal(1, Count("audio Page17: play ceilingSound"));
        Assert.Contains("Page17 dialogueBoxes[6]", Tap());
        Tap(1, 4.5);
        // 4.5 s after the last box the menu music is at a volume between 0.1 and 0.2.
        Assert.InRange(AudioManager.instance.source.volume, 0.1f, 0.2f);
        Assert.Contains("buttons: play, quit, credits", Do("wait 2"));
        // menuIntro has played twice in this game, at the start and on return to the menu.
        Assert.Equal(2, Count("audio AudioManager: play menuIntro"));
        // A full new game from the returned menu must still reach Page1, which shows the menu
        // works again.
        Assert.Contains("image Page1", Do("press play", "wait 2", "press male", "wait 2.5"));
    }

    [Fact]
    public void Page18EndsUnderTheCeilingAndReturnsToAWorkingMenu()
    {
        Begin("female", 17);
        Assert.Contains("Page18 dialogueBoxes[3]", Tap(4));
        Assert.Contains("Page18 dialogueBoxes[4]", Tap(1, 7.5));
        Assert.Contains("image ceiling (ceiling) 1", Tap(2, 6.5));
        Assert.Contains("Page18 dialogueBoxes[7]", Tap(2));
        // The tap after box 7, with 6.5 s of waiting, brings back the menu buttons.
        Assert.Contains("buttons: play, quit, credits", Tap(1, 6.5));
        Assert.Contains("image Page1", Do("press play", "wait 2", "press female", "wait 2.5"));
    }
}
