/*
 * Runs whole command scripts through Example.Run and checks the console text they produce. Play
 * points Console output at a StringWriter before running, so the returned string holds every line
 * the stubs log, such as shown, hidden, sounds and plays, along with the example's own show and
 * error lines. A wait in a script becomes frames of 0.02 seconds, so the numbers in each script
 * decide on which frame a check falls. Each call of Run loads scene 0 afresh, clearing the
 * objects, coroutines and quit flag left by an earlier test.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class JobTests
{
    // "-" is no command: the line it prints marks a point in the output.
    const string Mark = "No such command or object: -\n";
    /// <summary>
    /// Each shot presses Fire1 for one frame, then waits 0.5 seconds, which is 25 frames.
    /// </summary>
    static string Shots(int count) => string.Concat(Enumerable.Repeat("press Fire1\nwait 0.5\n", count));

    static string Play(string commands)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Example.Run(new StringReader(commands));
        return output.ToString();
    }

    /// <summary>
    /// Counts lines that start with the prefix, so Door plays DoorOpenAnim does not count the
    /// SarahDoor line.
    /// </summary>
    static int Count(string output, string start) => output.Split('\n').Count(l => l.StartsWith(start));

    [Fact]
    public void CoinSpinsThenHealsSoundsAndHides()
    {
        var output = Play("show Coin\ngo 0 3");
        // show runs one frame before printing, so these are the coin's position and angles after
        // that frame.
        Assert.Contains("Coin at (0, 1, 3) angles (0, 2, 0)\n", output);
        Assert.Contains("Coin sounds\nCoin hidden\nHealth: 25\n", output);
    }

    [Fact]
    public void BlastersShootOnlyAfterPickupAndOnceAtATime()
    {
        // go 3 0 and go -3 0 put the player on the BlasterTable and JuliaTable triggers.
        var output = Play("press Fire1\ngo 3 0\ngo 0 0\npress Fire1\npress Fire1\nwait 0.5\ngo -3 0\npress Fire1");
        Assert.Contains("Blaster shown\nBlasterTable hidden\nWall\nBlaster plays PaintBallBlasting\nBlasterFX shown\nBlaster sounds\nBlasterFX hidden\n", output);
        Assert.Equal(1, Count(output, "Wall"));
        Assert.Contains("Blaster plays New State\nJuliaBlaster shown\nJuliaTable hidden\n", output);
        Assert.Contains("JuliaBlaster plays PaintBallBlastingJulia\n", output);
    }

    [Fact]
    public void ChickenAttacksOnlyThePlayerInItsSight()
    {
        // The waits are 50, 24, 125 and 2 frames of 0.02 seconds.
        var output = Play("wait 1\ngo 6 14\nwait 0.48\n-\nwait 2.5\n-\nwait 0.04");
        Assert.Equal("Scene 0\nHealth: 20\nChicken plays Idle\nChicken plays AttackB\nChickenHurt shown\n" + Mark
            + "ChickenHurt hidden\nChicken sounds\nHealth: 15\n" + Mark + "Chicken plays AttackB\nChickenHurt shown\n", output);
    }

    [Fact]
    public void NoHealthLeftDefeatsThenRestartsTheLevel()
    {
        var output = Play("go 6 14\nwait 9.6\n-\nwait 2.4\n-\nwait 0.2");
        Assert.Contains("Health: 0\nScene 2\n" + Mark + Mark + "Scene 0\nHealth: 20\n", output);
    }

    [Fact]
    public void FourHitsFellTheChickenAndWin()
    {
        var output = Play("go 3 0\ngo 0 0\n" + Shots(1) + "go 6 14\nlook Chicken\n" + Shots(3) + "-\npress Fire1\nshow Chicken\nwait 2.38\n-\nwait 0.1\nwait 18.4\n-\nwait 0.2");
        Assert.Contains(Mark + "Chicken\nBlaster plays PaintBallBlasting\nBlasterFX shown\nBlaster sounds\nChicken plays Fall\nChickenEyes hidden\n", output);
        Assert.Contains(Mark + "Scene 1\n", output);
        Assert.Contains("Chicken.LookAt.enabled = False\n", output);
        Assert.Contains(Mark + "Scene 0\n", output);
    }

    [Fact]
    public void FellingBrianChickenDefeats()
    {
        var output = Play("go 3 0\nlook BrianChicken\n" + Shots(4) + "wait 2");
        Assert.Contains("BrianChicken plays Fall\n", output);
        Assert.Contains("Scene 2\n", output);
    }

    [Fact]
    public void SmallChickenAndMoverFallWithoutEndingTheLevel()
    {
        var output = Play("wait 3\ngo -3 0\nlook SmallChicken\n" + Shots(4) + "look Mover\n" + Shots(4) + "show Mover\nshow SmallChicken");
        // These match the stub's LookAt from each object toward the player at (-3, 1, 0):
        // atan2(17, -10) is about 120.47 degrees for the Mover at z 10, and atan2(17, 0) is 90.
        Assert.Contains("Mover at (-20, 1, 10) angles (0, 120.47, 0)\n", output);
        Assert.Contains("SmallChicken at (-20, 1, 0) angles (0, 90, 0)\n", output);
        Assert.Contains("SmallChicken plays Fall\nSmallChickenEyes hidden\n", output);
        Assert.Contains("Mover plays Fall\nMoverEyes hidden\n", output);
        Assert.Contains("Mover.MoverLookAt.enabled = False\n", output);
        Assert.Contains("SmallChicken.LookAt.enabled = False\n", output);
        Assert.Equal(1, Count(output, "Scene"));
    }

    [Fact]
    public void StepsOpenDoors()
    {
        var output = Play("go 0 -3\ngo 0 0\ngo 0 -3\nwait 3.9\n-\nwait 0.1\ngo 3 -3\ngo -3 -3");
        Assert.Equal(2, Count(output, "Door plays DoorOpenAnim"));
        Assert.Contains(Mark + "Door plays DoorCloseAnim\nDoor plays DoorOpenAnim\n", output);
        Assert.Contains("SarahDoor plays SarahDoorOpenAnim\nAlyssaDoor plays AlyssaDoor\nRachelDoor plays RachelDoor\n", output);
        Assert.Contains("Magic hidden\nMagicB hidden\nHint hidden\n", output);
    }

    [Fact]
    public void PlayerCastingMeasuresWhatThePlayerFaces()
    {
        // The player starts at the origin facing forward, and the 4-deep wall centred at z 10 has
        // its near face at z 8.
        Assert.Contains("Player.PlayerCasting.toTarget = 8\n", Play("show Player"));
    }

    [Fact]
    public void EscapeQuits()
    {
        // Escape quits during its own frame, so the show line is never read.
        var output = Play("press escape\nshow Player");
        Assert.Contains("Quit\n", output);
        Assert.DoesNotContain("Player at", output);
    }

    [Fact]
    public void NoCommandOrNoObjectChangesNothing()
    {
        var output = Play("dance\nlook Nobody\nshow Coin");
        Assert.Equal(2, Count(output, "No such command or object"));
        Assert.Contains("Coin at (0, 1, 3) angles (0, 2, 0)\n", output);
    }
}
