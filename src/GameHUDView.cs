/*
 * Empty subclass; all of its behaviour comes from GameHUDViewBase.
 */
using Draterex;
using UnityEngine;

namespace Draterex
{
    public class GameHUDView : GameHUDViewBase
    {
    }
}
