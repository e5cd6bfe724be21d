/*
 * Plain data holder for one snapshot of a car: position and rotation, steering, brake, blur flag,
 * drift, nitro values, speed, a time value and a hidden flag. Every property reads and writes its
 * field directly, with no checks or conversion, so it returns exactly what the caller set. A new
 * instance starts with zero vectors, zeros and false.
 */
using UnityEngine;

public class PBData
{
    private Vector3 world;
    private Vector3 rotate;
    private float driftAngle;
    private float carSteer;
    private bool carBrake;
    private bool carRadialBlur;
    private bool isDrift;
    /// <summary>
    /// Stored as an int, and this class gives no meaning to its values.
    /// </summary>
    private int flagNitro;
    private float driftNitroProgress;
    private float nitroCoolTime;
    private float stockNitroProgress;

    private float currentSpeed;

    /// <summary>
    /// Holds whatever time the caller records; nothing here advances it.
    /// </summary>
    private float currentTime;

    private bool hide;

    public bool CarBrake
    {
        get { return this.carBrake; }
        set { this.carBrake = value; }
    }

    public bool CarRadialBlur
    {
        get { return this.carRadialBlur; }
        set { this.carRadialBlur = value; }
    }

    public float CarSteer
    {
        get { return this.carSteer; }
        set { this.carSteer = value; }
    }

    public float CurrentSpeed
    {
        get { return this.currentSpeed; }
        set { this.currentSpeed = value; }
    }

    public float CurrentTime
    {
        get { return this.currentTime; }
        set { this.currentTime = value; }
    }

    public float DriftAngle
    {
        get { return this.driftAngle; }
        set { this.driftAngle = value; }
    }

    public float DriftNitroProgress
    {
        get { return this.driftNitroProgress; }
        set { this.driftNitroProgress = value; }
    }

    public int FlagNitro
    {
        get { return this.flagNitro; }
        set { this.flagNitro = value; }
    }

    public bool Hide
    {
        get { return this.hide; }
        set { this.hide = value; }
    }

    public bool IsDrift
    {
        get { return this.isDrift; }
        set { this.isDrift = value; }
    }

    public float NitroCoolTime
    {
        get { return this.nitroCoolTime; }
        set { this.nitroCoolTime = value; }
    }

    public Vector3 Rotate
    {
        get { return this.rotate; }
        set { this.rotate = value; }
    }

    public float StockNitroProgress
    {
        get { return this.stockNitroProgress; }
        set { this.stockNitroProgress = value; }
    }

    public Vector3 World
    {
        get { return this.world; }
        set { this.world = value; }
    }
}
