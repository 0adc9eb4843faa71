using System.Collections;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using Draterex;

namespace Example
{
    public static partial class Scenes
    {
        public const string Chase = "ChaseScene";

        // The older chase scene: the objects GameManager finds (the girl and the actors with their
        // colours, colliders and agents), the "UI" pool with the points pop-up prefab, and an end
        // screen whose animation calls restart or quit.
        static void ChaseScene()
        {
            var chase = Make("Chase");
            Make("GameManager", chase.transform, typeof(GameManager));

            var pool = Make("UIPool", chase.transform).AddComponent<SpawnPool>();
            pool.poolName = "UI";
            var templates = Make("Prefabs", pool.transform);
            var popup = Make("PointsPopup", templates.transform, typeof(AnimationEvents), typeof(PointsAnimation));
            Make("Text", popup.transform, typeof(Text));
            popup.SetActive(false);
            pool.prefabs.Add(popup.transform);
            Make("PrefabManager", chase.transform).AddComponent<PrefabManager>().UIDynamicTextPrefab = popup.transform;

            var actors = Make("Actors", chase.transform);
            Actor("Player", actors.transform, Color.blue);
            Actor("Enemy1", actors.transform, Color.red).transform.position = new Vector3(10, 0, 0);
            Actor("Enemy2", actors.transform, Color.green).transform.position = new Vector3(0, 0, 20);
            var wayPoints = Make("WayPoints", chase.transform);
            for (int i = 0; i < 4; i++)
                Make("WayPoint" + (i + 1), wayPoints.transform).transform.position = Quaternion.Euler(0, 90 * i, 0) * new Vector3(0, 0, 30);
            Actor("Girl", chase.transform, Color.yellow);

            var dynamicUI = Make("UIDynamic", chase.transform, typeof(Canvas));
            var heart = Make("UIHeart", Make("Icons", dynamicUI.transform).transform, typeof(Image)).AddComponent<UIHeart>();
            heart.heartImage = heart.GetComponent<Image>();
            heart.distanceText = Make("Distance", heart.transform).AddComponent<Text>();
            Make("Victory", dynamicUI.transform, typeof(Text)).SetActive(false);
            var staticUI = Make("UIStatic", chase.transform, typeof(Canvas));
            Make("EndScreen", staticUI.transform, typeof(AnimationEvents));
        }

        static GameObject Actor(string name, Transform parent, Color color)
        {
            var actor = Make(name, parent, typeof(Collider), typeof(NavMeshAgent), typeof(Actor));
            actor.GetComponent<Actor>().actorColor = color;
            return actor;
        }
    }

    // The points pop-up's animation clip (art, played by Unity): GameManager's DamageAnimation
    // message starts it, and its last frame's event despawns the pop-up.
    public class PointsAnimation : MonoBehaviour
    {
        IEnumerator DamageAnimation()
        {
            yield return new WaitForSeconds(1);
            SendMessage("DespawnUI");
        }
    }
}
