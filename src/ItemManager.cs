/// <summary>
/// Rates of the in-game items and of the skin and VIP bonuses; 1 means no bonus is on.
/// </summary>
public class ItemManager
{
    public static float damageRate = 1f;
    public static float speedRate = 1f;
    public static float repairHp = 30f;
    public static float addTime = -10f;

    public static float skin9effect = 1f;
    public static float skin10effect = 1f;
    public static float skin11effect = 1f;
    public static float skin13effect1 = 1f;
    public static float skin13effect2 = 1f;
    public static float skin13effect3 = 1f;
    public static float vipeffect1 = 1f;
    public static float vipeffect2 = 1f;
    public static float vipeffect3 = 1f;
}
