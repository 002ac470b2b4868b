using UnityEngine;

public class CharacterSystem : MonoBehaviour
{
    public int lovecontrol;
    public int eatwatercontrol;
    public int damage = 10;
    public string LoveAnimation;
    public string DrinkAnimation;
    public string AttackAnimation;
    int drinking;
    CharacterStatus enemy;

    void Update()
    {
        if (lovecontrol == 1)
        {
            GetComponent<Animation>().CrossFade(LoveAnimation);
        }
        if (eatwatercontrol == 1)
        {
            if (drinking == 0)
            {
                GameUI.instance.AddWater();
            }
            GetComponent<Animation>().CrossFade(DrinkAnimation);
        }
        drinking = eatwatercontrol;
    }
    public void Attack()
    {
        GetComponent<Animation>().CrossFade(AttackAnimation);
        if (enemy != null)
        {
            enemy.HP -= damage;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<CharacterStatus>() != null)
        {
            enemy = other.GetComponent<CharacterStatus>();
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<CharacterStatus>() == enemy)
        {
            enemy = null;
        }
    }
}
