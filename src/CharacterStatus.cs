using UnityEngine;

public class CharacterStatus : MonoBehaviour
{
    public int HP = 100;
    public int hp_control;
    [Header("Prefabs")]
    public GameObject DeadBody;
    float hptimer;

    void Update()
    {
        // Starving or thirsty: one HP a second
        if (hp_control == 1)
        {
            hptimer += Time.deltaTime;
            if (hptimer >= 1)
            {
                HP--;
                hptimer = 0;
            }
        }
        if (HP <= 0)
        {
            HP = 0;
            if (tag == "Player")
            {
                GameUI.instance.DeadWindow.gameObject.SetActive(true);
            }
            else
            {
                Instantiate(DeadBody, transform.position, transform.rotation);
                Destroy(gameObject);
            }
        }
    }
}
