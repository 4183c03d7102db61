/*
 * Builds a camera at (0, 3, -10), a gun and the rig, then sets look input and sends FixedUpdate.
 * Waking is expected to parent the gun's target to the tank. One step is expected to turn the
 * orbit, place the sample on its turned offset, aim the target 100 units ahead and put the
 * crosshair on its screen point. Pitch must clamp, and aim near a screen edge must turn back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RTCCameraTests : SceneTest
{
    readonly RTCTankGunController gun;
    readonly RTCCamera rig;

    public RTCCameraTests()
    {
        Make<Camera>().transform.position = new Vector3(0, 3, -10);
        gun = Make<RTCTankGunController>();
        rig = Make<RTCCamera>();
        rig.tank = MakeObject("tank").transform;
        rig.sampleGameObject = MakeObject("sample");
        rig.crosshair = Make<Image>();
        rig.heightOffset = 2;
        Wake(rig);
    }

    void Step(float horValue, float verValue)
    {
        rig.horValue = horValue;
        rig.verValue = verValue;
        // Only FixedUpdate is sent, so each step turns the orbit once.
        rig.gameObject.SendMessage("FixedUpdate");
    }

    [Fact]
    public void LookInputTurnsTheOrbitAndAimsAhead()
    {
        Assert.Same(rig.tank, gun.target.parent);
        Step(1, 0);
        Transform sample = rig.sampleGameObject.transform;
        Assert.Equal(5f, sample.eulerAngles.y, 4);
        // Compared as text to one decimal: turning (0, 2, -5) by 5 degrees about y gives (-0.4,
        // 2.0, -5.0).
        Assert.Equal((Quaternion.Euler(0, 5, 0) * new Vector3(0, 2, -5)).ToString(), sample.position.ToString());
        Assert.Equal(sample.position + sample.forward * 100, gun.target.position);
        Assert.Equal(Camera.main.WorldToScreenPoint(gun.target.position), rig.crosshair.transform.position);
    }

    [Fact]
    public void PitchIsClampedToItsLimits()
    {
        // A large negative vertical input is expected to stop the pitch exactly at yMaxLimit.
        Step(0, -100);
        Assert.Equal(rig.yMaxLimit, rig.sampleGameObject.transform.eulerAngles.x);
    }

    [Fact]
    public void AimAtAScreenEdgeTurnsBackWhateverTheInput()
    {
        // This projects to about x = 1802 of 1920: d = (18, 0, 20), and the scale is 540 / tan 30°
        // / 20 ≈ 46.8.
        gun.target.position = new Vector3(18, 3, 10);
        Step(1, 0);
        // Instead of turning +5, the orbit is expected to turn back to -3.
        Assert.Equal(-3f, rig.sampleGameObject.transform.eulerAngles.y);
        gun.target.position = new Vector3(-18, 3, 10);
        // The mirror case near x = 118 turns the orbit back from -3 to 0 despite a -1 input.
        Step(-1, 0);
        Assert.Equal(0f, rig.sampleGameObject.transform.eulerAngles.y);
    }
}
