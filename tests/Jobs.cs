using System.IO;
using UnityEngine;
using Xunit;

// One test a job of the game, played through the player as a user would.
public class Jobs : Played {

    [Fact]
    public void Defence_TheStoryLeadsToTheGameWhoseScoreGrowsUnderTheHud()
    {
        string output = Play("button Play", "keys Escape", "keys", "wait 2", "look");
        Assert.Contains("scene Story", output);
        Assert.Contains("Text: \"1.000.000\"", output);
        Assert.Contains("High_Score: \"Score : 4\"", output);
    }
}
