/*
 * Drives the task and level systems through SceneTest. Each test sets counters, experience or
 * money on Cases, then runs frames so the components' per-frame checks act. It then checks the
 * flags, panels and balances that result. Task counts live in Cases, and progress owns the
 * announcement and prize objects.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : SceneTest
{
    /// <summary>
    /// Looked up again on every access, so uses after Restart read whichever progress component
    /// main holds at that time.
    /// </summary>
    progress Tasks { get { return main.GetComponent<progress>(); } }

    [Fact]
    public void ATaskPassedIsAnnouncedOnceAndItsPrizeTakenAndKept()
    {
        Cases.money = 100000;
        OpenInstantly(0, 10);
        Frames(1);
        Assert.True(Tasks.Passed.activeSelf);
        Assert.True(Tasks.Progrees_complit[1].activeSelf);
        // Setting passed acts as dismissing the announcement. Two frames let the panel close and
        // count the task in Progress_counter[5].
        Tasks.passed = true;
        Frames(2);
        Assert.False(Tasks.Passed.activeSelf);
        Assert.Equal(1, Cases.Progress_counter[5]);

        long money = Cases.money;
        Tasks.Take_Progrees_money(1);
        Assert.Equal(money + 500, Cases.money);
        Assert.False(Tasks.Progrees_complit[1].activeSelf);
        Assert.True(Tasks.Progress_icon[1].activeSelf);
        // With the player loop paused, the state checked after Restart comes from start-up loading
        // alone, not from later frames.
        PlayerLoop.Pause();
        Restart();
        Assert.True(Tasks.Progress_icon[1].activeSelf);
        Assert.False(Tasks.Progrees_complit[1].activeSelf);
    }

    [Fact]
    public void OpeningsCountAtLeastTheThresholdTheOtherTasksExactlyAndSixTasksOnce()
    {
        // At 11, 60 and 10001 only slots 1 and 2 are marked. Lowering the values to 10, 500 and
        // 10000 marks seven slots and brings Progress_counter[5] to 8.
        Cases.Progress_counter[0] = 11;
        Cases.Progress_counter[1] = 60;
        Cases.Progress_counter[4] = 10001;
        Frames(1);
        Assert.Equal(new[] { 0, 1, 1, 0, 0, 0, 0, 0, 0 }, Cases._ProgressProverka);

        Cases.Progress_counter[0] = 10;
        Cases.Progress_counter[1] = 500;
        Cases.Progress_counter[4] = 10000;
        Frames(2);
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1, 0, 0 }, Cases._ProgressProverka);
        Assert.Equal(8, Cases.Progress_counter[5]);
    }

    [Fact]
    public void FillingTheBarRaisesTheLevelAndPaysTheReward()
    {
        Cases.money = 1000;
        // The bar starts 200 wide, so at 198 one opening fills it. The level becomes 2, xp and
        // slider drop to 0, and money ends as 1000 less 50 spent plus a 100 reward.
        Cases.xpLevel = 198;
        Cases.Case_Select(0);
        Cases.Case_Opened();
        Frames(1);
        Assert.Equal(2, Cases.Level);
        Assert.Equal(0, Cases.xpLevel);
        Assert.Equal(0, Board.Slider1.value);
        Assert.Equal("2", Board.leveltext.text);
        Assert.Equal(1000 - 50 + 100, Cases.money);
        Assert.True(Board.pamelLevell.activeSelf);
        Board.panallevel = true;
        Frames(1);
        Assert.False(Board.pamelLevell.activeSelf);
    }

    [Fact]
    public void EachLevelBandSetsTheXpOfItsLevelsAndItsReward()
    {
        // Each tuple is a starting level, the bar width after the next level-up and the reward it
        // pays. From 40 the bar becomes 300 and 500 is paid; level 250 still rises but pays 0.
        foreach ((int from, int xp, int reward) in new[] { (40, 300, 500), (80, 400, 1000), (90, 500, 1500), (130, 600, 2000), (170, 700, 2500), (250, 700, 0) })
        {
            Cases.Level = from;
            Board.Level_();
            // A full slider makes the next frame level up without any case being opened.
            Board.Slider1.value = Board.Slider1.maxValue;
            long money = Cases.money;
            Frames(1);
            Assert.Equal(from + 1, Cases.Level);
            Assert.Equal(xp, Board.Slider1.maxValue);
            Assert.Equal(reward, Cases.money - money);
        }
    }
}
