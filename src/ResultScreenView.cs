/*
 * Declares nothing, so it behaves exactly like ResultScreenViewBase.
 */
using Draterex;
using UnityEngine;

namespace Draterex
{
    public class ResultScreenView : ResultScreenViewBase
    {
    }
}
