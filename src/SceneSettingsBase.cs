// --------------------------------------------
// uFrame : uFrame
// --------------------------------------------
//   DO NOT MODIFY THIS FILE AS ANY CHANGES WILL
//   BE LOST. IF YOU NEED TO MODIFY THIS
//   FILE, THEN YOU MUST COPY THIS FILE INTO
//   ANOTHER LOCATION WITHIN THE AN EDITOR FOLDER
//   AND RENAME THE CLASS.
//
//   THIS FILE WILL BE REGENERATED AGAIN WHENEVER YOU
//   RUN Tools > uFrame > Generate Code
// --------------------------------------------
using uFrame.Serialization;
using uFrame.Kernel;

namespace Draterex
{
    /// <summary>
    /// Empty base for per-level settings. Level.Settings has this type, and the service stores
    /// PRallySceneSettings in it.
    /// </summary>
    public class SceneSettingsBase : ISceneSettings
    {
    }
}
