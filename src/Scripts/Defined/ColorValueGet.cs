/*
 * Prints color on start as a C# new Color(...) expression.
 */
using UnityEngine;

public class ColorValueGet : MonoBehaviour
{
    public Color color;

    private void Start()
    {
        print("new Color(" + color.r + "f, " + color.g + "f, " + color.b + "f, " + color.a + "f);");
    }
}
