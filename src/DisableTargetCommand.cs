/*
 * Data-free command: everything it carries comes from the ViewModelCommand base.
 */
using UnityEngine;

namespace Draterex {
public class DisableTargetCommand : uFrame.MVVM.ViewModelCommand {
	
	}
}
