/*
 * Empty subclass whose behaviour is wholly that of MenuSettingsPageViewBase.
 */
using Draterex;
using UnityEngine;

namespace Draterex
{
    public class MenuSettingsPageView : MenuSettingsPageViewBase
    {
    }
}
