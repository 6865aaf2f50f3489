/*
 * Air job window: the sea job window with only its title changed.
 */
namespace RENRILIA.Cargo.WinCargoAir
{
	/// <summary>
	/// 空运作业：与海运作业相同，只是标题不同.
	/// </summary>
	public class frmJobAirMng : RENRILIA.Cargo.WinCargo.frmJobMng
	{
		public frmJobAirMng()
		{
			this.Text = "空运作业";
		}
	}
}
