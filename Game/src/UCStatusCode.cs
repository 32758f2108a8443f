/*
 * An empty plain class with no members at all.
 */
using UnityEngine;

public class UCStatusCode {
	
}
