using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void BootLoadsTheTitleMenuAfterTenFrames()
    {
        Play.Start(0);
        Play.Frames(10);
        Assert.Equal("InitialScene", Host.Scene);
        Play.Frames(1);
        Assert.Equal("Main", Host.Scene);
    }
}
