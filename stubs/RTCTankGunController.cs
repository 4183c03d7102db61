// A stand-in for the tank's gun controller, which is not in these files: only what RTCCamera
// uses, the point that the gun aims at.
using UnityEngine;

public class RTCTankGunController : MonoBehaviour
{
    public Transform target;
}
