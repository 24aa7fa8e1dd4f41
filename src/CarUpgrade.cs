/// <summary>
/// Serializable holder for a car's current upgrade, colour and skin numbers.
/// </summary>
[System.Serializable]
public class CarUpgrade {
	public int currentUpgrade;
	public int currentColor;
	public int currentSkin;

	public CarUpgrade(){}
}
