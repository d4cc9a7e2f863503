/*
 * Declares an empty component that adds no fields or behaviour to its GameObject.
 */
using UnityEngine;
using Rewired;

public class PS4Save : MonoBehaviour
{
}
