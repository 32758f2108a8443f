/*
 * An empty plain class that declares no members.
 */
using UnityEngine;


public class UCConstants {
}
