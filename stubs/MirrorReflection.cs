// Stand-in for the third-party MirrorReflection script, which renders the court's reflection. Here it
// is a plain script: the game only turns it on and off.
using UnityEngine;

public class MirrorReflection : MonoBehaviour
{
}
