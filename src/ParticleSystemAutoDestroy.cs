/*
 * Destroys its GameObject once the attached particle system has no live particles left, and does
 * nothing if there is no particle system.
 */
using UnityEngine;

public class ParticleSystemAutoDestroy : MonoBehaviour {
	
	private ParticleSystem ps;
	
	public void Start()
	{
		ps = GetComponent<ParticleSystem>();
	}
	
	public void Update()
	{
		if(ps)
		{
			//check particle is survive
			if(!ps.IsAlive())
			{
				Destroy(gameObject);
			}
		}
	} 
}
