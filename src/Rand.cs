/*
 * A Windows Forms window where the user sets a minimum and maximum with two numeric spinners and
 * clicks the Generate menu item to append a random integer from that inclusive range to a history
 * list. Clear removes the selected entry, or the whole list when nothing is selected. Main builds
 * the form and runs it. The handlers read the spinners' text and write only to the list box, which
 * holds all the history.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace RandNum
{
	class Rand: Form
	{	
		Label minTxt, maxTxt;
		NumericUpDown minBox, maxBox;
		ListBox logBox;
		Label creditLbl;
		MainMenu mainMenu;
		MenuItem genBtn,clearBtn;
		
		public Rand()
		{
			minBox = new NumericUpDown();
			maxBox = new NumericUpDown();
			logBox = new ListBox();
			mainMenu = new MainMenu();
			genBtn = new MenuItem();
			clearBtn = new MenuItem();
			minTxt = new Label();
			maxTxt = new Label();
			creditLbl = new Label();
			
			genBtn.Text = "Generate";
			genBtn.Click += new EventHandler((object c,EventArgs d) => generateBtn_Click());
			
			minBox.Location = new Point(90, 10);
			// Widths follow the primary screen, so on a 1080-pixel-wide screen a spinner spans 980
			// pixels from x=90.
			minBox.Size = new Size(Screen.PrimaryScreen.Bounds.Width-100,20);
			minBox.TabIndex = 0;
			minBox.Minimum = 0;
			minBox.Maximum = 999999;
			
			maxBox.Location = new Point(90, 40);
			maxBox.Size = new Size(Screen.PrimaryScreen.Bounds.Width-100,20);
			maxBox.TabIndex = 1;
			maxBox.Minimum = 1;
			maxBox.Maximum = 1000000;
			
			logBox.Location = new Point(10, 70);
			logBox.Size = new Size(Screen.PrimaryScreen.Bounds.Width-20, 140);
			logBox.TabIndex = 2;
			
			clearBtn.Text = "Clear";
			clearBtn.Click += new EventHandler((object c,EventArgs d) => clearBtn_Click());
			
			minTxt.Location = new Point(10, 10);
			minTxt.Size = new Size(70, 20);
			minTxt.TabIndex = 5;
			minTxt.Text = "Minimum:";
			
			maxTxt.Location = new Point(10, 40);
			maxTxt.Size = new Size(70, 20);
			maxTxt.TabIndex = 6;
			maxTxt.Text = "Maximum:";
			
			creditLbl.Location = new Point(10, 220);
			creditLbl.Size = new Size(Screen.PrimaryScreen.Bounds.Width-20, 30);
			creditLbl.TabIndex = 7;
			creditLbl.Text = "Version 1.2 - by Sam Carter";
			
			mainMenu.MenuItems.Add(genBtn);
			mainMenu.MenuItems.Add(clearBtn);
			Menu = mainMenu;
			
			AutoScaleDimensions = new SizeF(8, 16);
			MinimizeBox = false;
			Controls.Add(maxTxt);
			Controls.Add(minTxt);
			Controls.Add(logBox);
			Controls.Add(maxBox);
			Controls.Add(minBox);
			Controls.Add(creditLbl);
			Size = new Size(Screen.PrimaryScreen.Bounds.Width,Screen.PrimaryScreen.Bounds.Height);
			Text = "Random Num Gen";
			
			ResumeLayout(false);
			PerformLayout();
		}
		
		static void Main()
		{
			Rand app = new Rand();
			
			// Blocks until the form closes.
			Application.Run(app);
		}
		
		void generateBtn_Click()
		{
			// A minimum above the maximum adds no history entry; the reason is shown instead.
			try
			{
				// Text that does not parse throws, and the catch below shows that message.
				int num1 = int.Parse(minBox.Text);
				int num2 = int.Parse(maxBox.Text);
				if(num1 > num2)
					throw new ArgumentException("Minimum cannot be greater than Maximum.");
				Random ran = new Random();
				
				// The upper bound of Next is exclusive, hence the +1; for example, min 3 and max 5
				// gives Next(3, 6), which returns 3, 4 or 5. The maximum spinner's ceiling of
				// 1000000 keeps the +1 from overflowing.
				int ranNum = ran.Next(num1,num2+1);
				logBox.Items.Add(minBox.Text + "-" + maxBox.Text + ": " + ranNum.ToString());
				// Selecting the new entry brings it into view. Clearing the selection right after
				// means a later Clear empties the whole list instead of removing just this entry.
				logBox.SelectedIndex = logBox.Items.Count - 1;
				logBox.SelectedIndex = -1;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			
		}
		
		void clearBtn_Click()
		{
			// -1 means no entry is selected.
			if(logBox.SelectedIndex == -1)
				logBox.Items.Clear();
			else
				logBox.Items.RemoveAt(logBox.SelectedIndex);
		}
	}
}
