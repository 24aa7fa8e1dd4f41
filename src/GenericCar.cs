using UnityEngine;
using System;

/// <summary>
/// One form of the player's car (the car holds a script per form and only the current one is
/// enabled): it moves with the player's UserInput, takes damage from the level's life, and reports
/// collectables, the finish and the form the level asks for next. The level's objects are told
/// apart by tag: "Finish", "NextTransform" (named after the form), or a Colectables name.
/// </summary>
public class GenericCar : MonoBehaviour, ICar
{
    public const float maxLife = 100f;
    const float tiltSpeed = 2f;

    protected static float SpeedForTweenRoti = 0.5f;
    /// <summary>
    /// The wheel colliders' places in the truck form, kept when the truck starts.
    /// </summary>
    protected static Vector3 wheelFLPos;
    protected static Vector3 wheelFRPos;
    protected static Vector3 wheelRLPos;
    protected static Vector3 wheelRRPos;
    public static LifeChanged onLifeChanged;
    public static NextTransform onNextTransform;

    public event CarIsDead onCarIsDead;
    public event FinishReached onFinishReached;
    public event ObjectColected onObjectColected;

    Vector3 colectablesTarget;

    protected virtual CarTransforms Form
    {
        get { return CarTransforms.Truck; }
    }

    protected virtual float Speed
    {
        get { return 10f; }
    }

    /// <summary>
    /// Up drives forward, down backward, left and right (or the tilt slider) tilt the car.
    /// </summary>
    public virtual void Move(UserInput input)
    {
        Drive(((input.up ? 1f : 0f) - (input.down ? 1f : 0f)) * Speed);
        Tilt(input);
    }

    /// <summary>
    /// Only this form's damage points (where the level's enemies aim) and body colliders are on.
    /// </summary>
    public virtual void SetDamagePoint()
    {
        ShowParts(transform.FindChild("RayCastDamageDestination"), Form.ToString());
        ShowParts(transform.FindChild("BodyCollider"), Form.ToString());
    }

    /// <summary>
    /// The rotors in the wheels ("Heli_U" and the truck's upgrade) show only in the helicopter form.
    /// </summary>
    public virtual void SetWheelsParent()
    {
        Transform wheels = GetComponent<IntitializeWheels>().wheelsParent;
        string rotor = "Heli_U" + Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(0).currentUpgrade;
        for (int x = 0; x < wheels.childCount; x++)
        {
            for (int i = 0; i < wheels.GetChild(x).childCount; i++)
            {
                Transform part = wheels.GetChild(x).GetChild(i);
                if (part.name.Contains("Heli"))
                {
                    part.gameObject.SetActive(Form == CarTransforms.Helicopter && part.name.Contains(rotor));
                }
            }
        }
    }

    /// <summary>
    /// The other forms drive on the wheel colliders where the transform animation leaves them; the
    /// truck takes them back to its own places.
    /// </summary>
    public virtual void SetWheelsDrill()
    {
    }

    /// <summary>
    /// Plays this form's clip on the car's Animation, if it has one.
    /// </summary>
    public void ChangeAnimation()
    {
        if (animation != null)
        {
            animation.Play(Form.ToString());
        }
    }

    public void TriggerCarIsDeadEvent()
    {
        if (onCarIsDead != null)
        {
            onCarIsDead();
        }
    }

    public void TriggerFinishReachedEvent()
    {
        if (onFinishReached != null)
        {
            onFinishReached();
        }
    }

    public void TriggerObjectColectedEvent(Colectables colectedObject)
    {
        if (onObjectColected != null)
        {
            onObjectColected(colectedObject);
        }
    }

    public void TriggerLifeChangedEvent(float currentLife, bool up)
    {
        if (onLifeChanged != null)
        {
            onLifeChanged(currentLife, up);
        }
    }

    public static void TriggerNextTransformEvent(TransformMode transformMode)
    {
        if (onNextTransform != null)
        {
            onNextTransform(transformMode);
        }
    }

    /// <summary>
    /// The level's life (LevelController.carLife, shared by the forms) loses the damage, or gains
    /// it back when negative, up to maxLife; at 0 the car is dead. Only the enabled form takes it.
    /// </summary>
    public void ApplyDamage(float damage)
    {
        if (!enabled || LevelController.carDead)
        {
            return;
        }
        LevelController.carLife = Mathf.Clamp(LevelController.carLife - damage, 0, maxLife);
        TriggerLifeChangedEvent(LevelController.carLife, damage < 0);
        if (LevelController.carLife <= 0)
        {
            LevelController.carDead = true;
            TriggerCarIsDeadEvent();
        }
    }

    /// <summary>
    /// Collected items fly to the HUD's coin counter.
    /// </summary>
    public void InitializePositionForColectables()
    {
        colectablesTarget = GameObject.Find("CoinsText").transform.position;
    }

    /// <summary>
    /// Every form script of the car hears the contact; the enabled one answers.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (!enabled)
        {
            return;
        }
        if (other.tag == "Finish")
        {
            TriggerFinishReachedEvent();
        }
        else if (other.tag == "NextTransform")
        {
            TriggerNextTransformEvent((TransformMode)Enum.Parse(typeof(TransformMode), other.name));
        }
        else if (Enum.IsDefined(typeof(Colectables), other.tag))
        {
            Colect(other, (Colectables)Enum.Parse(typeof(Colectables), other.tag));
        }
    }

    /// <summary>
    /// A life item repairs the car as the repair item does.
    /// </summary>
    void Colect(Collider item, Colectables colectedObject)
    {
        item.enabled = false;
        Singleton<GameManager>.Instance.GetTweenAnimationManager().MakeTween(MoveTween.MoveTo, item.gameObject, colectablesTarget.x, colectablesTarget.y, colectablesTarget.z, 0.5f);
        Destroy(item.gameObject, 0.5f);
        if (colectedObject == Colectables.Life)
        {
            ApplyDamage(-ItemManager.repairHp);
        }
        TriggerObjectColectedEvent(colectedObject);
    }

    /// <summary>
    /// Along the level (x), faster with the speed item, skins and VIP.
    /// </summary>
    protected void Drive(float speed)
    {
        Vector3 velocity = rigidbody.velocity;
        velocity.x = speed * ItemManager.speedRate * ItemManager.skin10effect * ItemManager.skin13effect2 * ItemManager.vipeffect2;
        rigidbody.velocity = velocity;
    }

    protected void Tilt(UserInput input)
    {
        rigidbody.angularVelocity = new Vector3(0, 0, ((input.left ? 1f : 0f) - (input.right ? 1f : 0f) - input.tiltValue) * tiltSpeed);
    }

    /// <summary>
    /// What is in front of the named target finder within range gets "ApplyDamage" for this frame,
    /// stronger with the power item, skins and VIP.
    /// </summary>
    protected void Hit(string targetFinder, float range, float damagePerSecond)
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.FindChild(targetFinder).position, transform.right, out hit, range))
        {
            hit.collider.gameObject.SendMessage("ApplyDamage", damagePerSecond * Time.deltaTime * ItemManager.damageRate * ItemManager.skin9effect * ItemManager.skin13effect1 * ItemManager.vipeffect1, SendMessageOptions.DontRequireReceiver);
        }
    }

    static void ShowParts(Transform parent, string part)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            parent.GetChild(i).gameObject.SetActive(parent.GetChild(i).name.Contains(part));
        }
    }
}
