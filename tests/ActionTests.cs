/*
 * Drives the combat and prop scripts by hand: each test builds the objects, sends the engine's
 * messages itself and then checks velocities, health, sounds and renderers. Victim is generic over
 * the health script, so one setup serves both attack pairs.
 */
using UnityEngine;
using Xunit;

public class ActionTests : HostTest
{
	/// <summary>
	/// The victim sits at (3,0,4), falls at 7 per second and has 5 health. Start is sent here
	/// because nothing else wakes it.
	/// </summary>
	static GameObject Victim<THealth>() where THealth : Health
	{
		GameObject victim = Make("Victim");
		victim.transform.position = new Vector3(3, 0, 4);
		victim.AddComponent<Rigidbody>().velocity = new Vector3(0, -7, 0);
		victim.AddComponent<THealth>().currentHealth = 5;
		victim.SendMessage("Start");
		return victim;
	}

	[Fact]
	public void AttacksPushTheVictimAwayAndUpAndHurtItOncePerFlash()
	{
		GameObject victim = Victim<Health>();
		DealDamage attacker = Make("Attacker").AddComponent<DealDamage>();

		// The checks below read the arguments as damage 2, lift 10 and push 5.
		attacker.Attack(victim, 2, 10, 5);

		// The attacker stays at the origin, so the push runs along (3,1,4), which has length about
		// 5.10, giving about (2.94, 0.98, 3.92). The old fall of -7 does not survive, and only the
		// lift of 10 is added to y.
		Vector3 away = new Vector3(3, 1, 4).normalized * 5;
		Assert.Equal(away.x, victim.rigidbody.velocity.x, 4);
		Assert.Equal(away.y + 10, victim.rigidbody.velocity.y, 4);
		Assert.Equal(away.z, victim.rigidbody.velocity.z, 4);
		Assert.Equal(3, victim.GetComponent<Health>().currentHealth);

		GameObject victim2 = Victim<Health2>();
		DealDamage2 attacker2 = Make("Attacker2").AddComponent<DealDamage2>();
		attacker2.Attack(victim2, 1, 0, 5);
		// The second hit comes 0.1 s after the first, inside the flash, so only one point is lost
		// and health reads 4.
		Frame(0.1f, victim2);
		attacker2.Attack(victim2, 1, 0, 5);
		Assert.Equal(4, victim2.GetComponent<Health2>().currentHealth);
		// After ten more frames, 1.1 s in all, the flash is over and the third hit takes health to
		// 3.
		for (int frame = 0; frame < 10; frame++)
			Frame(0.1f, victim2);
		attacker2.Attack(victim2, 1, 0, 5);
		Assert.Equal(3, victim2.GetComponent<Health2>().currentHealth);
	}

	[Fact]
	public void AFlashingVictimIsPushedButNotHurtAndAKinematicOneIsHurtButNotPushed()
	{
		GameObject victim = Victim<Health>();
		DealDamage attacker = Make("Attacker").AddComponent<DealDamage>();
		attacker.Attack(victim, 2, 10, 5);
		// One frame after the hit, the victim is checked to be flashing.
		Frame(0.1f, victim);
		Assert.True(victim.GetComponent<Health>().flashing);
		victim.rigidbody.velocity = Vector3.zero;

		attacker.Attack(victim, 2, 10, 5);

		Assert.Equal(3, victim.GetComponent<Health>().currentHealth);
		// The victim is not hurt again but is still pushed: y rises above the lift of 10, starting
		// from zero.
		Assert.True(victim.rigidbody.velocity.y > 10);

		GameObject still = Victim<Health2>();
		still.rigidbody.isKinematic = true;
		Make("Attacker2").AddComponent<DealDamage2>().Attack(still, 2, 10, 5);
		// The kinematic body keeps its -7, yet the damage still applies.
		Assert.Equal(-7f, still.rigidbody.velocity.y);
		Assert.Equal(3, still.GetComponent<Health2>().currentHealth);
	}

	[Fact]
	public void DestroyedObjectPushesAndSpinsItsPiecesPlaysItsSoundAndGoesAfterItsDelay()
	{
		GameObject crate = Make("Crate");
		foreach (Vector3 place in new[] { new Vector3(1, 0, 0), new Vector3(0, 2, 0) })
			Make("Piece", crate).transform.position = place;
		Transform first = crate.transform.GetChild(0);
		Transform second = crate.transform.GetChild(1);
		second.gameObject.AddComponent<Rigidbody>();
		first.gameObject.AddComponent<Rigidbody>();
		DestroyObject destroy = crate.AddComponent<DestroyObject>();
		destroy.destroySound = new AudioClip();
		destroy.delay = 2;
		destroy.pushChildAmount = 5;
		// The 0.1 s frame before Start sets the expected speeds, which are position ×
		// pushChildAmount × 0.1. So (1,0,0) gives 0.5 on x and (0,2,0) gives 1 on y.
		Time.Advance(0.1f);

		crate.SendMessage("Start");

		// Start detaches the pieces, which is why a piece outlives the crate at the end.
		Assert.Equal(0, crate.transform.childCount);
		Assert.Equal(0.5f, first.rigidbody.velocity.x, 4);
		Assert.Equal(1f, second.rigidbody.velocity.y, 4);
		Assert.NotEqual(Vector3.zero, first.rigidbody.angularVelocity);
		AudioSource sound = GameObject.Find("One shot audio").GetComponent<AudioSource>();
		Assert.Same(destroy.destroySound, sound.clip);
		Assert.True(sound.isPlaying);
		// With a delay of 2, the crate survives 1.5 s after Start and is gone by 2.1 s.
		Time.Advance(1.5f);
		Assert.True(crate);
		Time.Advance(0.6f);
		Assert.False(crate);
		Assert.True(first.gameObject);
	}

	[Fact]
	public void SignTextShowsWhileThePlayerStandsInsideAndTheCompleteSoundPlaysForThePlayer()
	{
		GameObject sign = Make("Sign");
		TextMesh[] lines = { Make("Line1", sign).AddComponent<TextMesh>(), Make("Line2", sign).AddComponent<TextMesh>() };
		sign.AddComponent<DemoTextFade>();
		Collider player = Body("Player", "Player");
		Collider crate = Body("Crate", "Untagged");
		// The lines start hidden. Only the Player-tagged collider toggles them, so the crate's
		// exit and entry change nothing.
		Assert.All(lines, line => Assert.False(line.renderer.enabled));

		sign.SendMessage("OnTriggerEnter", player);
		sign.SendMessage("OnTriggerExit", crate);
		Assert.All(lines, line => Assert.True(line.renderer.enabled));
		sign.SendMessage("OnTriggerExit", player);
		Assert.All(lines, line => Assert.False(line.renderer.enabled));
		sign.SendMessage("OnTriggerEnter", crate);
		Assert.All(lines, line => Assert.False(line.renderer.enabled));

		GameObject finish = Make("Finish");
		finish.AddComponent<PlayLCSound>().lcSound = new AudioClip();
		finish.SendMessage("OnTriggerEnter", crate);
		// The complete sound spawns the engine's one-shot audio object, and only for the player.
		Assert.False(Shown("One shot audio"));
		finish.SendMessage("OnTriggerEnter", player);
		Assert.Same(finish.GetComponent<PlayLCSound>().lcSound, GameObject.Find("One shot audio").GetComponent<AudioSource>().clip);
	}
}
