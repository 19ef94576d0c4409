/*
 * Checks that the main camera's CameraScript clamps its orthographic size between minZoomDistance
 * and maxZoomDistance, following the gap between the fighters. The AI is stopped so that only
 * Place moves them, and each Wait gives the zoom seconds to settle on a limit exactly.
 */
using UnityEngine;
using Xunit;

public class CameraTests : MatchTest
{
    [Fact]
    public void TheCameraZoomsOutForFarFightersAndInForNearOnesWithinItsLimits()
    {
        StartMatch();
        StopAi();
        CameraScript zoom = GameObject.Find("Main Camera").GetComponent<CameraScript>();
        Camera view = zoom.GetComponent<Camera>();
        Place(Enemy, 7, "left");
        Wait(2);
        Assert.Equal(zoom.maxZoomDistance, view.orthographicSize);

        // Both fighters must be near before it zooms in.
        Place(Enemy, 1, "left");
        Wait(3);
        Assert.Equal(zoom.maxZoomDistance, view.orthographicSize);
        // With both fighters now 2 units apart the size must reach the minimum exactly.
        Place(Player, -1, "right");
        Wait(3);
        Assert.Equal(zoom.minZoomDistance, view.orthographicSize);
    }
}
