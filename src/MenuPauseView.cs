/*
 * Adds nothing to MenuPauseViewBase, which supplies all of its behaviour.
 */
using Draterex;
using UnityEngine;

namespace Draterex
{
    public class MenuPauseView : MenuPauseViewBase
    {
    }
}
