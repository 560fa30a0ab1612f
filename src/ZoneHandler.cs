/*
 * Inspector data for a named zone: a list of flick positions, each with several throw and
 * projectile angle variants and a default score value.
 */
using UnityEngine;

[System.Serializable]
public class gcFlickPositionsWithAngle
{
    public Vector3 _ZoneFlickPositions;
    public float _Throwangle;
    public float _ThrowangleforIphone;
    public float _ThrowangleforIpadHD;
    public float _Projectileangle;
    public float _ProjectileangleforIphone;
    public float _ProjectileangleforIpadHD;
    public int _DefaultScoreValue;
}

public class ZoneHandler : MonoBehaviour
{
    public string _ZoneName;
    public gcFlickPositionsWithAngle[] _FlickPositionsWithAngle;
}
