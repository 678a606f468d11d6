/*
 * Each frame this maps three level flags onto bools in the columns animator.
 */
using UnityEngine;

public class ColumnsSetLevel : MonoBehaviour
{
	public bool level1;
	public bool level2;
	public bool level3;
	
	public Animator columns;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update ()
	{
		if (level1) 
		{
			columns.SetBool ("First", true);
		}
		
		if (level2) 
		{
			columns.SetBool ("First", false);
			columns.SetBool ("Second", true);
		}
		
		// This check runs last, so when several flags are set level3 wins: First and Second end
		// false and Third ends true.
		if (level3) 
		{
			columns.SetBool ("First", false);
			columns.SetBool ("Second", false);
			columns.SetBool ("Third", true);
		}
	}
}
