using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using Draterex;

namespace Example
{
    public static partial class Scenes
    {
        public const string Chase = "ChaseScene";

        // The older chase scene: the objects GameManager finds, the "UI" pool with the points
        // pop-up prefab, and an end screen whose animation calls restart or quit.
        static void ChaseScene()
        {
            var chase = Make("Chase");
            Make("GameManager", chase.transform, typeof(GameManager));
            Make("SecondManager", chase.transform, typeof(GameManager)); // a duplicate: it removes itself

            var pool = Make("UIPool", chase.transform).AddComponent<SpawnPool>();
            pool.poolName = "UI";
            var templates = Make("Prefabs", pool.transform);
            var popup = Make("PointsPopup", templates.transform, typeof(AnimationEvents));
            Make("Text", popup.transform, typeof(Text));
            popup.SetActive(false);
            pool.prefabs.Add(popup.transform);
            Make("PrefabManager", chase.transform).AddComponent<PrefabManager>().UIDynamicTextPrefab = popup.transform;

            var actors = Make("Actors", chase.transform);
            Make("Player", actors.transform);
            Make("Enemy1", actors.transform).transform.position = new Vector3(10, 0, 0);
            Make("Enemy2", actors.transform).transform.position = new Vector3(0, 0, 20);
            var wayPoints = Make("WayPoints", chase.transform);
            for (int i = 0; i < 4; i++)
                Make("WayPoint" + (i + 1), wayPoints.transform).transform.position = Quaternion.Euler(0, 90 * i, 0) * new Vector3(0, 0, 30);
            Make("Girl", chase.transform);

            var dynamicUI = Make("UIDynamic", chase.transform, typeof(Canvas));
            var heart = Make("UIHeart", Make("Icons", dynamicUI.transform).transform, typeof(Image)).AddComponent<UIHeart>();
            heart.heartImage = heart.GetComponent<Image>();
            heart.distanceText = Make("Distance", heart.transform).AddComponent<Text>();
            Make("Victory", dynamicUI.transform, typeof(Text)).SetActive(false);
            var staticUI = Make("UIStatic", chase.transform, typeof(Canvas));
            Make("EndScreen", staticUI.transform, typeof(AnimationEvents));
        }
    }
}
