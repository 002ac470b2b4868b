/*
 * A trigger that reports its QuestType to QuestManager when a "Player" collider enters, and
 * removes itself when isDestroy is set.
 */
using UnityEngine;


    
public class QuestCollect : MonoBehaviour
{
    public bool isDestroy;
    /// <summary>
    /// Cast to int, each value is its declared position; for example, infant is 3.
    /// </summary>
    public enum QuestTyper
    {
        water, compsognathus,
        velociraptor, infant, parasaurolophus, stegosaurus, triceraptor, spinosaurus, allosaurus, tyrannosaurus
    }
    public QuestTyper QuestType;
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            
            DestroyMeat(true);
            QuestManager.instance.AddQuestCounter((int)QuestType);
        }
    }
   public void DestroyMeat(bool CanDestroy)
   {
        if(CanDestroy == true && isDestroy == true)
        {
            Destroy(this.gameObject);
        }
    CanDestroy = false;
   }
}
