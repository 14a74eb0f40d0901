// Stand-in for NGUI's UILabel: a behaviour that holds the text it shows.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}
