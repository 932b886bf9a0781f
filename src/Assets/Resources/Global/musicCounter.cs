/*
 * An empty serializable component that holds no fields and defines no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class musicCounter : MonoBehaviour
{
}
