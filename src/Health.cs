using UnityEngine;

/// <summary>
/// This is a very basic Health script, it can be used for buildings or powerups
//  damage is the amount of health removed in a collision with another object
//  a _objects health is 100 by default, I have used full numbers but they
//  could be float numbers
/// </summary>
public class Health : ALRORIOSingleton<Health> {
	
	public int health = 100;
	public int damage = 0;
	
	/// <summary>
	/// Health can go below zero; LoseGame runs on every hit once health is at or below zero, not
	/// just the first.
	/// </summary>
	public void _Health(int amount)
	{
		health -= amount;
		if (health <= 0)
		{
			LoseGame();
		}
	}
	
	public void Damage(int amount)
	{
		_Health(amount);
	}
	
	public void LoseGame()
	{
		Debug.LogError("Lost Game");
	}
}
