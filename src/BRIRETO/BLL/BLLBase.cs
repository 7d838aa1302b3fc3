/*
 * Base for business-logic classes, holding the shared AppGlobals that subclasses set and read.
 */
using GF.Common.Objects;
using GF.Common.Utils;

namespace BRIRETO.BLL {
  public class BLLBase {
    private AppGlobals appGlobals;

    protected AppGlobals AppGlobals {
      get { return this.appGlobals; }
      set { this.appGlobals = value; }
    }

    public BLLBase() {
    }
  }
}
