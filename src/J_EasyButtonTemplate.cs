/*
 * Empty MonoBehaviour with no fields or methods, so attaching it adds nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class J_EasyButtonTemplate : MonoBehaviour
{
}
