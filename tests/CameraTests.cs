using UnityEngine;
using Xunit;

public class CameraTests : MatchTest
{
    [Fact]
    public void TheCameraZoomsOutForFarFightersAndInForNearOnesWithinItsLimits()
    {
        StartMatch();
        StopAi();
        Camera view = Camera.main;
        CameraScript zoom = view.GetComponent<CameraScript>();
        Place(Enemy, 7, "left");
        Wait(2);
        Assert.Equal(zoom.maxZoomDistance, view.orthographicSize);

        Place(Enemy, 1, "left");
        Place(Player, -1, "right");
        Wait(3);
        Assert.Equal(zoom.minZoomDistance, view.orthographicSize);
    }
}
