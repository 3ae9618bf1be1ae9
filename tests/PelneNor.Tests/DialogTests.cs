/*
 * Drives the style dialogs, the other settings dialog, the data item dialog and the preview window
 * against a live FormLayer from WizardTests, reaching its private state through reflection. Edits
 * are made on the wizard's style step, and the saved .gtm is then parsed to check that they
 * reached the output.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using PelneNor.DataEditor;
using Xunit;

namespace PelneNor.Tests
{
	public class DialogTests : WizardTests
	{
		private static readonly XNamespace hgis = "http://www.gtformat.example/app";

		/// <summary>A private field or property of the form, as FormLayer hands it to a dialog.</summary>
		private T Private<T>(string name)
		{
			// Fields are tried first. A name that is neither a field nor a property leaves
			// GetProperty with null, and the call throws.
			const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
			FieldInfo field = typeof(FormLayer).GetField(name, flags);
			return (T)(field != null ? field.GetValue(form) : typeof(FormLayer).GetProperty(name, flags).GetValue(form));
		}

		private static T Find<T>(Form dialog, string name) where T : Control
		{
			// Nested controls are searched too; the first match is taken, and a missing name
			// throws.
			return (T)dialog.Controls.Find(name, true)[0];
		}

		private static void Set(Control control, int value)
		{
			control.Focus();
			// Any nonzero value checks a box, so Set(box, 5) reads back as 1. Controls other than
			// these three types fail the cast.
			if (control is CheckBox) ((CheckBox)control).Checked = value != 0;
			else if (control is ComboBox) ((ComboBox)control).SelectedIndex = value;
			else ((NumericUpDown)control).Value = value;
		}

		private static int Read(Control control)
		{
			if (control is CheckBox) return ((CheckBox)control).Checked ? 1 : 0;
			if (control is ComboBox) return ((ComboBox)control).SelectedIndex;
			return (int)((NumericUpDown)control).Value;
		}

		private XElement Gtm(string name)
		{
			// Reads the saved out.gtm and takes the first element with that local name in the
			// file's namespace; First throws when there is none.
			return XDocument.Parse(Saved(".gtm")).Descendants(hgis + name).First();
		}

		/// <summary>Maps the items each layer type needs: the time and, but for the mask, its value.</summary>
		private void DefineData(int type)
		{
			ComboBox types = Get<ComboBox>("comboBoxLayerType");
			types.Focus();
			// The index is a LayerTypeEnum value, which matches the combo box order.
			types.SelectedIndex = type;
			Check("radioButtonTimePoint", true);
			MapColumn(0, "Time");
			// Type 4 is Mask, which maps only time. Types 5 and 6 map column 1 with the "Ruler"
			// key, and the rest with "Value".
			if (type != 4) MapColumn(1, type >= 5 ? "Ruler" : "Value");
		}

		[Theory]
		[InlineData(0, typeof(FormStyleDefault), "comboBoxFontStyle", 1, "", "font", "font-style", "bold")]
		[InlineData(1, typeof(FormStylePlotChart), "comboBoxSymbolShape", 1, "PlotChartLayer", "symbol", "symbol", "rectangle")]
		[InlineData(2, typeof(FormStyleLineChart), "numericUpDownLineWidth", 4, "LineChartLayer", "line", "thin", "4")]
		[InlineData(3, typeof(FormStyleBarChart), "checkBoxFillColorTransparent", 1, "BarChartLayer", "polygon", "fillColor", "255,165,0,0")]
		[InlineData(4, typeof(FormStyleMask), "checkBoxEdgeColorTransparent", 1, "MaskLayer", "polygon", "lineColor", "255,165,0,0")]
		[InlineData(5, typeof(FormStyleRuler), "checkBoxSubTickColorTransparent", 1, "TimeChartLayer", "scaleSub", "fillColor", "0,0,0,0")]
		[InlineData(6, typeof(FormStyleDefault), "numericUpDownFontSize", 8, "TimeChartLayer2", "font", "font-size", "8")]
		public void StyleDialogChangeIsSavedInGtm(int type, Type dialogType, string control, int value, string layerType, string element, string child, string expected)
		{
			Drop(Write("styled.csv", "2000-01-01,5\n"));
			Save(() => DefineData(type), () =>
			{
				// Opened as buttonStyleSettig_Click opens it, on the dataset's style.
				object[] args = { Private<LayerStyleSetting>("currentStyleSetting"), form };
				using (Form dialog = (Form)Activator.CreateInstance(dialogType, args))
				{
					dialog.Show();
					Set(Find<Control>(dialog, control), value);
				}
				// The second dialog is built on the same style object, so reading the value back
				// shows that the first dialog wrote its edit into that style.
				using (Form dialog = (Form)Activator.CreateInstance(dialogType, args))
				{
					dialog.Show();
					Assert.Equal(value, Read(Find<Control>(dialog, control)));
				}
			});
			Assert.Equal("1", Get<Label>("labelOutputValue").Text);
			Assert.Equal(layerType, Gtm("layerType").Value);
			// For example, with type 3 the ticked fill transparency box ends up as the polygon
			// element's fillColor child, "255,165,0,0".
			Assert.Equal(expected, Gtm(element).Element(hgis + child).Value);
		}

		// A dialog made without a layer window loads and edits its own style.
		[Theory]
		[InlineData(typeof(FormStyleDefault))]
		[InlineData(typeof(FormStylePlotChart))]
		[InlineData(typeof(FormStyleLineChart))]
		[InlineData(typeof(FormStyleMask))]
		[InlineData(typeof(FormStyleRuler))]
		public void StyleDialogWithoutLayerWindowLoads(Type dialogType)
		{
			// Uses each dialog's parameterless constructor; the test passes if showing it and
			// ticking one box do not throw. FormStyleBarChart is left out because its only
			// constructor takes a setting and a form.
			using (Form dialog = (Form)Activator.CreateInstance(dialogType))
			{
				dialog.Show();
				Set(Find<CheckBox>(dialog, dialogType == typeof(FormStyleRuler) ? "checkBoxSubTickColorTransparent" : "checkBoxFillColorTransparent"), 1);
			}
		}

		[Fact]
		public void OtherSettingsAndLayerHeightAreSavedInGtm()
		{
			Drop(Write("options.csv", "2000-01-01,a\n"));
			Save(() => DefineData(0), () =>
			{
				Get<NumericUpDown>("numericUpDownLayerHeight").Value = 150;
				// The dialog is disposed without OK, yet its values reach the .gtm, because each
				// handler writes straight into the layer held in FormLayer's private field.
				using (FormLayerStyleOption dialog = new FormLayerStyleOption(Private<LayerSetting>("layer")))
				{
					dialog.Show();
					NumericUpDown threshold = Find<NumericUpDown>(dialog, "numericUpDownOutlineModeThreshold");
					// A new layer starts with outline mode off, so the threshold box starts
					// disabled.
					Assert.False(threshold.Enabled);
					Find<CheckBox>(dialog, "checkBoxOutlineMode").Checked = true;
					Assert.True(threshold.Enabled);
					threshold.Value = 500;
					Find<CheckBox>(dialog, "checkBoxDatasetNameVisible").Checked = true;
				}
			});
			Assert.Equal("150", Gtm("layerHight").Value);
			Assert.Equal("true", Gtm("dataReduction").Value);
			Assert.Equal("500", Gtm("dataReductionEnableRecordNum").Value);
			Assert.Equal("true", Gtm("showGroupName").Value);
		}

		[Fact]
		public void DataItemDialogKeepsEditsAcrossOptionAndCustom()
		{
			Drop(Write("items.csv", "2000-01-01,a\n"));
			Get<Button>("buttonNext").PerformClick();
			// A new chronological table uses none of its optional items, so all are offered.
			DataItemSettings items = Private<DatasetSetting>("currentDataset").DataItems;
			// Only items typed "optional" are kept, and they become the dialog's choices.
			DataItemSetting[] options = Enumerable.Range(0, items.Count).Select(i => items[i]).Where(i => i.Type == "optional").ToArray();
			using (FormDataItem dialog = new FormDataItem(FormDataItem.FormDataItemMode.Add, options, new DataItemSetting()))
			{
				dialog.Show();
				Assert.Equal("Latitude", dialog.ItemSetting.Key);
				ComboBox type = Find<ComboBox>(dialog, "comboBoxType");
				ComboBox label = Find<ComboBox>(dialog, "comboBoxLabel");
				// Leave events fire only on a real focus change, so the handlers are invoked by
				// reflection with a null sender.
				Action<string> leave = name => typeof(FormDataItem).GetMethod(name + "_Leave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
				// Label index 2 picks the third offered item, ResolutionMin.
				Set(label, 2);
				Assert.Equal("ResolutionMin", dialog.ItemSetting.Key);
				Find<RadioButton>(dialog, "radioButtonFix").Checked = true;
				Find<TextBox>(dialog, "textBoxValue").Text = "3";
				leave("textBoxValue");
				Set(type, 1);
				Assert.Equal("user", dialog.ItemSetting.Type);
				label.Text = "note";
				leave("comboBoxLabel");
				// Switching back restores the optional item with its fixed value 3, and switching
				// again restores "note", so each type keeps its own edits.
				Set(type, 0);
				Assert.Equal("ResolutionMin", dialog.ItemSetting.Key);
				Assert.Equal("fix", dialog.ItemSetting.ValueType);
				Assert.Equal("3", dialog.ItemSetting.Value);
				Set(type, 1);
				Assert.Equal("note", dialog.ItemSetting.Key);
				Assert.Equal("note", label.Text);
			}
		}

		[Fact]
		public void PreviewWindowFollowsStyleAndKeepsItsPlace()
		{
			// (0,0) means no stored location, so a place saved by an earlier test is not applied.
			form.appSettings.FormLayerStlePreviewLocation = new Point(0, 0);
			Drop(Write("preview.csv", "2000-01-01,a\n"));
			Button next = Get<Button>("buttonNext");
			next.PerformClick();
			next.PerformClick();
			Get<Button>("buttonLayerStylePreview").PerformClick();
			FormLayerStylePreview preview = Private<FormLayerStylePreview>("previewForm");
			PictureBox shown = Find<PictureBox>(preview, "pictureBoxPreview");
			Assert.True(preview.Visible);
			Get<NumericUpDown>("numericUpDownLayerHeight").Value = 150;
			// The window shows the same Bitmap as the main picture box, redrawn at the new layer
			// height of 150, and its client width follows that bitmap.
			Assert.Same(Get<PictureBox>("pictureBoxPreview").Image, shown.Image);
			Assert.Equal(150, shown.Image.Height);
			Assert.Equal(shown.Image.Width, preview.ClientSize.Width);
			preview.Location = new Point(42, 57);
			// After closing and reopening, the window is back at 42,57. Closing the FormLayer
			// saves the settings, so a fresh AppSettings reads the same point.
			preview.Close();
			Get<Button>("buttonLayerStylePreview").PerformClick();
			Assert.Equal(new Point(42, 57), Private<FormLayerStylePreview>("previewForm").Location);
			form.Close();
			Assert.Equal(new Point(42, 57), new AppSettings().FormLayerStlePreviewLocation);
		}
	}
}
