/*
 * Moves a particle effect after a target. The emitter eases toward a point offset (+20, +15) from
 * Target, and its gravity grows with the player's vertical speed. In LateUpdate each live particle
 * gets the player's horizontal speed subtracted from its velocity.
 */
using UnityEngine;

public class LerpToTarget : MonoBehaviour {

	public Transform Target;
	public ParticleSystem emitter;
	private ParticleSystem.Particle[] m_Particles;
	private ParticleSystem m_System;


	public GameObject Player;

	// Use this for initialization
	void Start () {


		Player = GameObject.Find ("Player");

		emitter = GetComponent<ParticleSystem> ();
		m_System = GetComponent<ParticleSystem>();

    }
	
	// Update is called once per frame
	void Update () {

		transform.position = Vector3.Lerp (transform.position , new Vector3(Target.position.x+20,Target.position.y+15,Target.position.z),10*Time.deltaTime);
		GetComponent<ParticleSystem> ().gravityModifier = 0.1f + Player.GetComponent<PlayerController> ().YSpeed/5;

	}
	void LateUpdate()
	{
		// The buffer is reallocated only when too small and is reused otherwise.
		if (m_Particles == null || m_Particles.Length < m_System.particleCount)
			m_Particles = new ParticleSystem.Particle[m_System.particleCount];

		int count = m_System.GetParticles(m_Particles);
		for (int i = 0; i < count; i++)
		{
			// Applied on every frame, so the leftward push builds up over each particle's life.
			m_Particles[i].velocity += new Vector3 (Player.GetComponent<PlayerController>().XSpeed*-1, 0, 0);
		}
		m_System.SetParticles(m_Particles, count);
	
    }
}
