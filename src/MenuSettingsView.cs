/*
 * No members of its own; MenuSettingsViewBase provides everything it does.
 */
using Draterex;
using UnityEngine;

namespace Draterex
{
    public class MenuSettingsView : MenuSettingsViewBase
    {
    }
}
