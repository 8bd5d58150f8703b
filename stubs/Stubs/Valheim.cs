// Stand-in for the game Valheim: the wooden portal, whose private Awake the Mechanics module patches.
using UnityEngine;

public class TeleportWorld : MonoBehaviour
{
    public float m_activationRange;

    private void Awake()
    {
    }
}
