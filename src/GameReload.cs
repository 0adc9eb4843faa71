/*
 * Declares GameReload and its empty base, GameReloadBase; neither adds state or behaviour beyond a
 * parameterless constructor.
 */
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;

namespace Draterex
{
    public class GameReloadBase
    {
        public GameReloadBase()
        {
        }
    }

    public class GameReload : GameReloadBase
    {
        #region Constructors

        public GameReload() : base()
        {
        }
        #endregion
    }
}
