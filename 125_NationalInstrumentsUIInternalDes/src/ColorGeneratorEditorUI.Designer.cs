using System;
using System.Windows.Forms;
using System.Drawing;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design
{
	internal class ColorGeneratorEditorUI : ModalEditorDialog
	{
		private Panel _displayColorsPanel;
		private Label _chooseColorSetLabel;
		private ComboBox _colorSetComboBox;

		#region Properties
		private ColorGenerator _selectedColorGenerator;
		public ColorGenerator SelectedColorGenerator
		{
			get { return _selectedColorGenerator; }
		}
		#endregion

		#region Constructors
		// make the color generator passed in selected in the combo box
		// with color generator that is not standard, light, or dark, just default to standard
		FixedSetColorGenerator _colorGenerator = FixedSetColorGenerator.Standard;
		public ColorGeneratorEditorUI(ColorGenerator colorGenerator)
		{
			if (colorGenerator != null)
			{
				_colorGenerator = colorGenerator as FixedSetColorGenerator;
				if (_colorGenerator == null)
				{
					_colorGenerator = FixedSetColorGenerator.Standard;
				}
				InitializeComponent();
    			
				if (_colorGenerator == FixedSetColorGenerator.Light)
				{
					_colorSetComboBox.SelectedIndex = 1;
				}
				else if (_colorGenerator == FixedSetColorGenerator.Dark)
				{
					_colorSetComboBox.SelectedIndex = 2;
				}
				else
				{
					_colorSetComboBox.SelectedIndex = 0;
				}
			}
		}
		#endregion

		#region Methods

		private void InitializeComponent()
		{
			this._displayColorsPanel = new Panel();
			this._chooseColorSetLabel = new Label();
			this._colorSetComboBox = new ComboBox();
			this.SuspendLayout();
			// 
			// _okButton
			// 
			this._okButton.Location = new System.Drawing.Point(290, 278);
			this._okButton.Size = new System.Drawing.Size(90, 29);
			this._okButton.TabIndex = 1;
			this._okButton.Click += this.OnOkButtonClick;
			// 
			// _cancelButton
			// 
			this._cancelButton.Location = new System.Drawing.Point(388, 278);
			this._cancelButton.Size = new System.Drawing.Size(90, 29);
			this._cancelButton.TabIndex = 2;
			this._cancelButton.Click += this.OnCancelButtonClick;
			// 
			// _separator
			// 
			this._separator.Location = new System.Drawing.Point(19, 316);
			this._separator.Size = new System.Drawing.Size(506, 10);
			// 
			// _displayColorsPanel
			// 
			this._displayColorsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._displayColorsPanel.Location = new System.Drawing.Point(19, 37);
			this._displayColorsPanel.Name = "_displayColorsPanel";
			this._displayColorsPanel.Size = new System.Drawing.Size(458, 230);
			this._displayColorsPanel.TabIndex = 3;
			this._displayColorsPanel.Paint += this.OnDisplayColorsPanelPaint;
			// 
			// _chooseColorSetLabel
			// 
			this._chooseColorSetLabel.AutoSize = true;
			this._chooseColorSetLabel.Location = new System.Drawing.Point(16, 13);
			this._chooseColorSetLabel.Name = "_chooseColorSetLabel";
			this._chooseColorSetLabel.Size = new System.Drawing.Size(53, 13);
			this._chooseColorSetLabel.TabIndex = 4;
			this._chooseColorSetLabel.Text = "Color Set:";
			// 
			// _colorSetComboBox
			// 
			this._colorSetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._colorSetComboBox.FormattingEnabled = true;
			this._colorSetComboBox.Items.AddRange(new object[]{"Standard Colors", "Light Colors", "Dark Colors"});
			this._colorSetComboBox.Location = new System.Drawing.Point(86, 10);
			this._colorSetComboBox.Name = "_colorSetComboBox";
			this._colorSetComboBox.Size = new System.Drawing.Size(203, 21);
			this._colorSetComboBox.TabIndex = 0;
			this._colorSetComboBox.SelectedIndexChanged += this.OnColorSetComboBoxSelectedIndexChanged;
			// 
			// ColorGeneratorEditorUI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(494, 323);
			this.Controls.Add(this._displayColorsPanel);
			this.Controls.Add(this._chooseColorSetLabel);
			this.Controls.Add(this._colorSetComboBox);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MinimumSize = new Size(500, 316);
			this.Name = "ColorGeneratorEditorUI";
			this.Text = "PlotLineColorGenerator Editor";
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this._separator, 0);
			this.Controls.SetChildIndex(this._colorSetComboBox, 0);
			this.Controls.SetChildIndex(this._chooseColorSetLabel, 0);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._displayColorsPanel, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void OnColorSetComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			FixedSetColorGenerator newColorGenerator = FixedSetColorGenerator.Standard;
    		
			if (_colorSetComboBox.SelectedIndex == 1)
			{
				newColorGenerator = FixedSetColorGenerator.Light;
			}
			else if (_colorSetComboBox.SelectedIndex == 2)
			{
				newColorGenerator = FixedSetColorGenerator.Dark;
			}
    		
			_colorGenerator = newColorGenerator;
    		
			// tell the display panel to redraw the color array
			_displayColorsPanel.Invalidate();
		}

		private void OnDisplayColorsPanelPaint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
    		
			int columns = 8;
			int rows = (int)Math.Ceiling(_colorGenerator.TotalColors / (double)columns);
    		
			int margin = 4;
			int width = ((_displayColorsPanel.Width - margin) / columns) - margin;
			int height = ((_displayColorsPanel.Height - margin) / rows) - margin;
    		
			int yPosition = 0;
			for (int i=0; i<_colorGenerator.TotalColors; i++)
			{
				if (i != 0 && i % columns == 0)
				{
					yPosition += 1;
				}
				Point position = new Point(margin + (i - (yPosition * columns)) * (width + margin), margin + yPosition * (height + margin));
				Size size = new Size(width, height);
    			
				Color c = ((ColorGenerator)_colorGenerator).GetColor(i);
    			
				DrawColoredRectangle(g, position, size, c);
			}
		}
    	
		private static void DrawColoredRectangle(Graphics g, Point position, Size size, Color color)
		{
			using (SolidBrush brush = new SolidBrush(color))
			{
				g.FillRectangle(brush, new Rectangle(position, size));
			}
			g.DrawRectangle(Pens.Black, new Rectangle(position, size));
		}

		private void OnOkButtonClick(object sender, EventArgs e)
		{
			_selectedColorGenerator = _colorGenerator;
			this.DialogResult = DialogResult.OK;
		}

		private void OnCancelButtonClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		#endregion
	}
}
