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
using UniRx;
using UniRx.Triggers;
using uFrame.MVVM;

namespace Draterex
{
    /// <summary>
    /// Empty command sent through a level's OpenLevel signal. The handler reads only its Sender.
    /// </summary>
    public class OpenLevelCommand : ViewModelCommand
    {
        
    }
}
