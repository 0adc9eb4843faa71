using UnityEngine;

/// <summary>
/// Marks a model whose animation plays while it is shown (the animation itself is art).
/// </summary>
public class PlayAnimation : MonoBehaviour
{
}
