/*
 * Each frame this clears the named bool on columns and starts a coroutine that sets it back to
 * true two seconds later.
 */
using UnityEngine;
using System.Collections;

public class ColumnsOff : MonoBehaviour
{
	public Animator columns;
	
	public string columnsstring;
	
	// Update is called once per frame
	void Update ()
	{
		columns.SetBool (columnsstring, false);
		
		StartCoroutine (ResetTrue ());
	}
	
	IEnumerator ResetTrue()
	{
		yield return new WaitForSeconds (2);
		
		columns.SetBool (columnsstring, true);
	}
}
