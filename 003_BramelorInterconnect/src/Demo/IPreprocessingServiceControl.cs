/*
 * Contract for a control that supplies an IAsyncCommand and exposes a settable UIEnabled flag.
 */
using Bramelor.Application.Tests;

namespace Bramelor.Interconnect.Demo {
	internal interface IPreprocessingServiceControl {
        #region Methods
	    IAsyncCommand GetCommand();
	    #endregion

        #region Properties
	    bool UIEnabled { get; set; }
	    #endregion
    }
}
