/*
 * Has no members; sending it conveys only its type and inherited fields.
 */
using UnityEngine;

namespace Draterex {
public class StopCommand : uFrame.MVVM.ViewModelCommand {
	
	}
}
