/*
 * Plays the Game scene through typed commands and checks what input does: intro clicks, walking
 * and looking, picking up and placing items, washing, the cupboard, switch and picture, the energy
 * and spoon display, and the pause menu. The constructor loads Game after the base class has reset
 * the static stats, the pause flag and the settings file and has started the program. Angles and
 * positions are compared to a given number of places, because they come out of floating-point
 * rotation.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class PlayTests : GameTest
{
    public PlayTests()
    {
        Run("load Game");
    }

    /// <summary>
    /// Reads the sprite names of Spoon1 to Spoon5 in that order, so the arrays in the assertions
    /// list the spoons from first to fifth.
    /// </summary>
    static string[] Spoons() =>
        new[] { 1, 2, 3, 4, 5 }.Select(i => Get<UnityEngine.UI.Image>("Spoon" + i).sprite.name).ToArray();

    [Fact]
    public void IntroClicksAdvanceTheStateAndStopAfterSeven()
    {
        Run("click Intro");
        Assert.Equal(1, Get<introHandler>("Intro").currentState);

        // After the first click, eight more would reach 9 if nothing stopped them, so the expected
        // 7 shows the state stays at 7.
        for (int i = 0; i < 8; i++)
            Run("click Intro");
        Assert.Equal(7, Get<introHandler>("Intro").currentState);
        Assert.Contains("currentState 7", Get<Animator>("Intro").ToString());
    }

    [Fact]
    public void WalkingMovesAlongTheFacingSwingsTheCaneAndSpendsEnergy()
    {
        // The expected numbers work out at two degrees per unit of Mouse X for one wait: 45 turns
        // the player 90°, so forward (0, 0, 1) becomes +x. Six seconds of Vertical 1 must then
        // carry the player past x = 5 while z stays near 0.
        Run("axis Mouse X 45", "wait", "axis Mouse X 0", "axis Vertical 1", "wait 6");

        Vector3 position = Find("Player").transform.position;
        Assert.True(position.x > 5f && System.Math.Abs(position.z) < 0.01f);
        Assert.True(Get<PlayerMove>("Player").isMoving);
        Assert.True(Get<Animator>("Cane").GetBool("isMoving"));
        Assert.Equal("(99%)", TextOf("Energy"));
    }

    [Fact]
    public void WalkingDiagonallyWithOppositeSignsCountsAsMoving()
    {
        // Horizontal and Vertical with opposite signs must still count as moving and still cost
        // energy.
        Run("axis Horizontal -1", "axis Vertical 1", "wait 4");

        Assert.True(Get<PlayerMove>("Player").isMoving);
        Assert.Equal("(99%)", TextOf("Energy"));
    }

    [Fact]
    public void LookingTurnsClampsZoomsAndCrouches()
    {
        Transform camera = Find("MainCamera").transform;
        Run("axis Mouse X 5", "wait", "axis Mouse X 0");
        // Mouse X of 5 for one wait gives a yaw of 10°.
        Assert.Equal(10f, Find("Player").transform.rotation.eulerAngles.y, 2);

        Run("axis Mouse Y -100", "wait");
        // Starting from 0, Mouse Y of -100 would tip the pitch by 200°, but it stops at 50. Then
        // +100 takes it down by 200° and it stops at 340, which is -20 folded into 0..360 by
        // eulerAngles, so the pitch stays within -20..50.
        Assert.Equal(50f, camera.rotation.eulerAngles.x, 2);
        Run("axis Mouse Y 100", "wait", "axis Mouse Y 0");
        Assert.Equal(340f, camera.rotation.eulerAngles.x, 2);

        // Free look snaps the pitch back, and the limits count from there again.
        Run("hold Mouse1", "wait", "axis Mouse Y -10", "wait", "axis Mouse Y 0", "release Mouse1", "wait", "wait");
        Assert.Equal(340f, camera.rotation.eulerAngles.x, 2);
        Run("axis Mouse Y -30", "wait", "axis Mouse Y 0");
        // From -20, Mouse Y of -30 adds 60°, giving 40, which is still inside the limit of 50.
        Assert.Equal(40f, camera.rotation.eulerAngles.x, 2);

        Run("hold E", "wait");
        // Holding E zooms the field of view to 13, and releasing E restores 60.
        Assert.Equal(13f, Get<Camera>("MainCamera").fieldOfView);
        Run("release E", "wait");
        Assert.Equal(60f, Get<Camera>("MainCamera").fieldOfView);

        Run("hold LeftControl", "wait 1");
        // One second of LeftControl lowers the camera to 2.1, swaps the profile to hurt and costs
        // 2% of energy. Two seconds after release the camera is back at 2.5 to one place, and the
        // profile is regular again.
        Assert.Equal(2.1f, camera.position.y, 2);
        Assert.Equal("hurt", Get<PostProcessingBehaviour>("MainCamera").profile.name);
        Assert.Equal("(98%)", TextOf("Energy"));
        Run("release LeftControl", "wait 2");
        Assert.Equal(2.5f, camera.position.y, 1);
        Assert.Equal("regular", Get<PostProcessingBehaviour>("MainCamera").profile.name);
    }

    [Fact]
    public void PickingUpLabelsStacksOnTheHandAndDropsOnTheFloor()
    {
        Run("point Plate", "wait");
        Assert.Equal("Plate", TextOf("Label"));
        // Pointing at an item writes its name to the label and gives it the outline material.
        Assert.Equal("outline", Get<MeshRenderer>("Plate").material.name);

        Run("click Plate", "click Bowl", "click Plate");
        Transform hand = Find("stuffHand").transform;
        Assert.Same(hand, Find("Bowl").transform.parent);
        Assert.Equal(hand.position.y + 0.8f, Find("Bowl").transform.position.y, 3);
        // The test expects the Bowl 0.8 above the hand and the Plate 0.5 above it after the clicks
        // Plate, Bowl, Plate. Touching the floor unparents the Bowl and leaves one item counted on
        // the hand.
        Assert.Equal(hand.position.y + 0.5f, Find("Plate").transform.position.y, 3);

        Run("touch Bowl Floor");
        Assert.Null(Find("Bowl").transform.parent);
        Assert.Equal(1, Get<scoreController>("ScoreController").getHandCount());
    }

    [Fact]
    public void BinAndSinkTakeOnlyTheirOwnKindFromANearbyHand()
    {
        Assert.Contains("Hand is Empty!!", Output("click Bin"));
        // Clicking the Can and then the Sink prints a rejection and leaves the Can on the hand, so
        // the next Bin click dumps it.
        Assert.Contains("Wrong Place!", Output("click Can", "click Sink"));

        Run("click Bin");
        Assert.Same(Find("Bin").transform, Find("Can").transform.parent);
        Assert.Equal(1, PlayerStats.TrashDumped);
        Assert.Equal("1", TextOf("Score"));

        // Walking back for five seconds takes the player out of reach, so this Bin click leaves
        // the Wrapper on the hand and the count unchanged.
        Run("click Wrapper", "axis Vertical -1", "wait 5", "axis Vertical 0", "click Bin");
        Assert.Same(Find("stuffHand").transform, Find("Wrapper").transform.parent);
        Assert.Equal(1, PlayerStats.TrashDumped);
    }

    [Fact]
    public void WashingMovesThePileToTheRack()
    {
        Run("click Plate", "click Sink", "click Mug", "click Sink", "click Tap");

        Assert.Same(Find("Dishrack").transform, Find("Plate").transform.parent);
        Assert.Equal("clean", Get<MeshRenderer>("Plate").material.name);
        Assert.Equal("specialMug", Get<MeshRenderer>("Mug").material.name);
        Assert.Equal(2, PlayerStats.DishesWashed);
        // Two washed dishes bring the score to 4. The Mug keeps its own material instead of clean.
        Assert.Equal("4", TextOf("Score"));
        Assert.Equal("(98%)", TextOf("Energy"));
    }

    [Fact]
    public void CupboardOpensAndClosesAndItsDoorTakesTheOpenClip()
    {
        Run("click Cupboard");
        Assert.True(Get<Animator>("Hinge").GetBool("isOpen"));
        Run("click Cupboard");
        Assert.False(Get<Animator>("Hinge").GetBool("isOpen"));

        Run("click CupboardDoor");
        Assert.Equal("cupboardOpen", Get<Animation>("CupboardDoor").clip.name);
    }

    [Fact]
    public void SwitchTurnsTheLightOffAndOn()
    {
        Run("click Switch");
        Assert.False(Find("Light").activeSelf);
        // With the light off, the plate's right axis points along -x, and it swings back to +x
        // when the light comes on again.
        Assert.Equal(-1f, Find("SwitchPlate").transform.right.x, 3);

        Run("click Switch");
        Assert.True(Find("Light").activeSelf);
        Assert.Equal(1f, Find("SwitchPlate").transform.right.x, 3);
    }

    [Fact]
    public void PictureIsStraightenedOnlyWithinReach()
    {
        // The Picture is out of reach from the start; three seconds of walking forward bring it
        // within reach.
        Run("click Picture");
        Assert.False(Get<pictureHandler>("Picture").isStraight);

        Run("axis Vertical 1", "wait 3", "axis Vertical 0", "click Picture");
        Assert.True(Get<pictureHandler>("Picture").isStraight);
        Assert.Equal(1, PlayerStats.PicturesStraightened);
    }

    [Fact]
    public void HudShowsEnergyAndSpoonsWarnsAndEndsTheGame()
    {
        Run("hold LeftControl", "wait 15.1");
        Assert.Equal("(70%)", TextOf("Energy"));
        // The expected sprites work out at 20% a spoon: 70% fills three spoons (60), half of the
        // fourth (10), and leaves the fifth empty.
        Assert.Equal(new[] { "full", "full", "full", "half", "empty" }, Spoons());
        Assert.False(Get<Animator>("Spoons").GetBool("danger"));

        Run("wait 30.3");
        // The danger flag is still off at 70%. After 30.3 more seconds of crouching it is on, and
        // five seconds after that the game moves to the Scoreboard.
        Assert.True(Get<Animator>("Spoons").GetBool("danger"));

        Run("wait 5");
        Assert.Equal("Scoreboard", Scene);
    }

    [Fact]
    public void SpoonsShowTheNearestTenAfterWashingBringsEnergyToJustUnderNinety()
    {
        Run("hold LeftControl", "wait 4.72", "release LeftControl", "click Plate", "click Sink", "click Tap");

        Assert.Equal("(89%)", TextOf("Energy"));
        // Energy of 89 is shown as the nearest ten, 90: four full spoons (80) and half of the
        // fifth (10).
        Assert.Equal(new[] { "full", "full", "full", "full", "half" }, Spoons());
    }

    [Fact]
    public void EscapePausesAndResumesAndMenuButtonLeaves()
    {
        Run("hold Escape", "wait", "release Escape");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Find("PausePanel").activeSelf);
        Assert.True(Cursor.visible && Cursor.lockState == CursorLockMode.None);
        Run("axis Vertical 1", "wait 20", "axis Vertical 0");
        // With timeScale at 0, twenty seconds of walking cost no energy.
        Assert.Equal("(100%)", TextOf("Energy"));

        Run("hold Escape", "wait", "release Escape");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Find("PausePanel").activeSelf);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

        // The pause menu's button leaves for the Menu after one wait.
        Run("hold Escape", "wait", "release Escape", "press MenuButton", "wait");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void AfterLeavingThroughThePauseMenuTheNextGameTurns()
    {
        Run("hold Escape", "wait", "release Escape", "press MenuButton", "wait", "click Play");
        Run("axis Mouse X 5", "wait");

        // The game started through the pause menu must turn the same 10° as in
        // LookingTurnsClampsZoomsAndCrouches.
        Assert.Equal(10f, Find("Player").transform.rotation.eulerAngles.y, 2);
    }
}
