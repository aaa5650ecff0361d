using System.Drawing.Design;
using System.Web.UI.WebControls;
using System.Web.UI;
namespace Infragistics.WebUI.UltraWebTab
{
}
