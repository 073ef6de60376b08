/*
 * Checks the limits the game scripts keep, each test starting from Play.Level. It covers transfers
 * refused when mass is full or light nearly empty, energies out of range being dropped or floored,
 * clamps on intensity and range, and how a parented player's scale is set.
 */
using UnityEngine;
using Xunit;

// The rules and bounds that play rests on.
public class RuleTests
{
    [Fact]
    public void TransferStopsAtFullMassOrANearlyEmptyLightAndEnergyOver150IsIgnored()
    {
        Play.Level();
        Mass.Energy = 150;
        Play.Tap("Fire2");
        Assert.Equal(150, Mass.Energy);
        Assert.Equal(100, Luce.Energy);
        Mass.Energy = 100;
        Luce.Energy = 5;
        Play.Tap("Fire2");
        Assert.Equal(100, Mass.Energy);
        Assert.Equal(5, Luce.Energy);
        // Setting 151 is dropped, so mass stays 100 and the body's mass stays 100 / 50 = 2.
        Mass.Energy = 151;
        Assert.Equal(100, Mass.Energy);
        Assert.Equal(2, Play.Get("Player").rigidbody.mass, 4);
    }

    [Fact]
    public void IntensityStopsAtItsBoundsAndRangeIsClampedToFourToTwenty()
    {
        Play.Level();
        Light light = Play.Get("Light").GetComponent<Light>();
        Luce.Energy = 200;
        Assert.Equal(3, light.intensity);
        Luce.Energy = 0;
        Assert.Equal(0, light.intensity);
        // -5 is stored as 0, unlike 151 for Mass, which is ignored.
        Luce.Energy = -5;
        Assert.Equal(0, Luce.Energy);
        Input.SetAxis("Mouse ScrollWheel", 2);
        Play.Run(1);
        Assert.Equal(20, light.range);
        Input.SetAxis("Mouse ScrollWheel", -2);
        Play.Run(1);
        Assert.Equal(4, light.range);
    }

    [Fact]
    public void BodyRidingAScaledPlatformKeepsItsWorldSizeAndGrowsFromItsFeet()
    {
        Play.Level();
        Transform player = Play.Get("Player").transform;
        Play.Run(5);
        Assert.Equal(Play.Get("Platform").transform, player.parent);
        float feet = player.position.y - player.lossyScale.y / 2;
        Mass.Energy = 100;
        // Local (1, 4, 2) giving world (2, 2, 2) fits a platform scale of (2, 0.5, 1): 2×1, 0.5×4,
        // 1×2. The world size 2 follows from 100 / 50.
        Play.Near(new Vector3(1, 4, 2), player.localScale);
        Play.Near(new Vector3(2, 2, 2), player.lossyScale);
        Assert.Equal(feet, player.position.y - player.lossyScale.y / 2, 4);
        // Inside a scaled group, the platform's world scale is the group's times its own.
        GameObject group = new GameObject("Group");
        group.transform.localScale = new Vector3(1, 2, 1);
        Play.Get("Platform").transform.parent = group.transform;
        Mass.Energy = 50;
        Play.Near(new Vector3(1, 1, 1), player.lossyScale);
    }
}
