// Stand-in for NGUI's TweenScale: a behaviour that the game only enables and disables.
using UnityEngine;

public class TweenScale : MonoBehaviour { }
