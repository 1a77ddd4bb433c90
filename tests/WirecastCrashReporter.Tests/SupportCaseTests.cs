/*
 * Checks that after linking a support case and typing a number, choosing either to create a new
 * case or no case empties the case-number box.
 */
using System.Windows.Forms;
using Xunit;

public class SupportCaseTests
{
	[Fact]
	public void OpeningANewCaseOrNoCaseClearsTheCaseNumber()
	{
		Driver.Fresh();
		new Driver().Run(d =>
		{
			TextBox supportCase = d.Get<TextBox>("txtSupportCase");
			foreach (string option in new[] { "chkCreateSupportIncident", "chkNoSupportIncident" })
			{
				// Each pass relinks and refills the number so both options start alike.
				d.Click("chkLinkSupportIncident");
				supportCase.Text = "12345";
				d.Click(option);
				Assert.True(d.Get<RadioButton>(option).Checked);
				Assert.Equal("", supportCase.Text);
			}
		});
	}
}
