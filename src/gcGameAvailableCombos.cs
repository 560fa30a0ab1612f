using System;
using UnityEngine;

/// <summary>
/// Serializable so _AvailableCombos entries can be edited in the Inspector; one entry is picked at
/// random per combo.
/// </summary>
[Serializable]
public class gcGameAvailableCombos
{
    public string _ComboType; /* Defines the type of the cmbo display name */
    public geLuckyCombosType _Luckycombotype; /* Defines the type of combo it corresponds to in the enum*/
    public int _Multiplierbonus; /* Defines the multiplier value if we get this combo */
    public int _Scorebonus; /* Defines the Score bonus value if we get this combo */
    public float _Timebonus; /* Defines the Time bonus value if we get this combo */
    public float _Timer; /* Defines the time which we need to display this combo*/

    public gcGameAvailableCombos()
    {
    }
}
