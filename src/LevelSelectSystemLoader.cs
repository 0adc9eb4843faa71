/*
 * System loader whose Load defers to the base, which registers the level view model managers and
 * controllers.
 */
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;
using UniRx;

namespace Draterex
{
    public class LevelSelectSystemLoader : LevelSelectSystemLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }
}
