// Stand-in for the GUI plug-in's text label: a component that holds the text it shows.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
    public string Text;
}
