/*
 * Keeps two channels' bit-map grids in step with their IO-position and sensing-range text boxes,
 * using each cell's background color as its state: Yellow for a bit in the first sensing range,
 * Salmon for a bit in the second, Orange for both, Aqua for a chosen IO position and Empty for a
 * free bit. Each channel has eight one-row, eight-column grids, keyed by the grid's top bit plus
 * one (8 to 64), and the rightmost column of each grid holds its lowest bit. DisableIoPosGrid
 * repaints the range colors from the range boxes. The Select methods handle a clicked cell by
 * writing or clearing one of four position boxes. ChangeIoPosGrid reads those boxes back, rebuilds
 * the position list and marks clashes in red text. Each method reads the colors the others left,
 * so the grids carry shared state alongside the per-box column, row and offset arrays and the
 * position lists.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Linq;

//***********************************************************************************
//IO-Link設定値作成ツール                                                      for PCB
//LinkerSettingPage2.IoPosGrid.cs
//***********************************************************************************

namespace IOLCfgTool
{
    public partial class LinkerSettingPage2 : UserControl
    {
        /// <summary>
        /// Rebuilds listIoPos from the channel's four position boxes and then repaints the chosen
        /// cells. The caller's list is cleared and refilled in place, so the caller sees the new
        /// contents through its own reference. Positions are stored plus one, so bit 0 is stored as
        /// 1.
        /// </summary>
        private void ChangeIoPosGrid(ushort usCh, List<int> listIoPos)
        {
            Dictionary<int, object> dicIo;

            // Any usCh other than 0 selects channel 1.
            if (usCh == 0)
            {
                //初期化
                InitGridFontColor(ch0IoPosGrid1, 0);
                InitGridFontColor(ch0IoPosGrid2, 8);
                InitGridFontColor(ch0IoPosGrid3, 16);
                InitGridFontColor(ch0IoPosGrid4, 24);
                InitGridFontColor(ch0IoPosGrid5, 32);
                InitGridFontColor(ch0IoPosGrid6, 40);
                InitGridFontColor(ch0IoPosGrid7, 48);
                InitGridFontColor(ch0IoPosGrid8, 56);

                // Keys are each grid's highest bit plus one, added in ascending order. The search
                // below takes the first key that is not below a position, so it depends on the
                // entries being visited in the order they were added.
                dicIo = new Dictionary<int, object>()
                {
                    {8 , ch0IoPosGrid1},
                    {16, ch0IoPosGrid2},
                    {24, ch0IoPosGrid3},
                    {32, ch0IoPosGrid4},
                    {40, ch0IoPosGrid5},
                    {48, ch0IoPosGrid6},
                    {56, ch0IoPosGrid7},
                    {64, ch0IoPosGrid8}
                };

                // Clearing first means that a box which is now empty drops its old position from
                // the list.
                listIoPos.Clear();

                // int.Parse throws FormatException on text that is not a whole number, so each box
                // must hold digits or be empty. Example: text 9 is added to the list as 10.
                if ("" != ch0IoPos1Text.Text) { listIoPos.Add((ushort)(int.Parse(ch0IoPos1Text.Text) + 1)); };
                if ("" != ch0IoPos2Text.Text) { listIoPos.Add((ushort)(int.Parse(ch0IoPos2Text.Text) + 1)); };
                if ("" != ch0IoPos3Text.Text) { listIoPos.Add((ushort)(int.Parse(ch0IoPos3Text.Text) + 1)); };
                if ("" != ch0IoPos4Text.Text) { listIoPos.Add((ushort)(int.Parse(ch0IoPos4Text.Text) + 1)); };
            }
            else
            {
                //初期化
                InitGridFontColor(ch1IoPosGrid1, 0);
                // The channel 1 branch repeats the channel 0 steps with the ch1 grids and boxes.
                InitGridFontColor(ch1IoPosGrid2, 8);
                InitGridFontColor(ch1IoPosGrid3, 16);
                InitGridFontColor(ch1IoPosGrid4, 24);
                InitGridFontColor(ch1IoPosGrid5, 32);
                InitGridFontColor(ch1IoPosGrid6, 40);
                InitGridFontColor(ch1IoPosGrid7, 48);
                InitGridFontColor(ch1IoPosGrid8, 56);

                dicIo = new Dictionary<int, object>()
                {
                    {8 , ch1IoPosGrid1},
                    {16, ch1IoPosGrid2},
                    {24, ch1IoPosGrid3},
                    {32, ch1IoPosGrid4},
                    {40, ch1IoPosGrid5},
                    {48, ch1IoPosGrid6},
                    {56, ch1IoPosGrid7},
                    {64, ch1IoPosGrid8}
                };

                listIoPos.Clear();

                if ("" != ch1IoPos1Text.Text) { listIoPos.Add((ushort)(int.Parse(ch1IoPos1Text.Text) + 1)); };
                if ("" != ch1IoPos2Text.Text) { listIoPos.Add((ushort)(int.Parse(ch1IoPos2Text.Text) + 1)); };
                if ("" != ch1IoPos3Text.Text) { listIoPos.Add((ushort)(int.Parse(ch1IoPos3Text.Text) + 1)); };
                if ("" != ch1IoPos4Text.Text) { listIoPos.Add((ushort)(int.Parse(ch1IoPos4Text.Text) + 1)); };
            }

            // column is recomputed for every match before it is used.
            int column = 0;
            // A position above 64 is larger than every key, so it finds no grid and changes no
            // cell.
            foreach (int pos in listIoPos)
            {
                foreach (KeyValuePair<int, object> dic in dicIo)
                {
                    // The 0 != pos test skips the value that the text -1 would produce.
                    if (0 != pos && pos <= dic.Key)
                    {
                        // This turns a plus-one position back into a column. Example: bit 9 is
                        // stored as 10. The first key that is at least 10 is 16, so column is 16 - 10
                        // = 6. Column 6 of Grid2 is labelled b9 by InitIoPosGrid.
                        column = dic.Key - pos;

                        // A chosen bit that already lies in the first sensing range keeps its
                        // range color and only gets red text, which marks the clash. The break
                        // ends the grid search for this position, and the outer loop moves on to
                        // the next position.
                        if (((DataGridView)dic.Value)[column, 0].Style.BackColor == Color.Yellow)
                        {
                            ((DataGridView)dic.Value)[column, 0].Style.ForeColor = Color.Red;
                            break;
                        };

                        // Orange, a bit in both ranges, gets the same red text. A Salmon or Empty
                        // cell falls through and becomes Aqua with black text, so a bit that is
                        // only in the second range can still be taken as a position.
                        if (((DataGridView)dic.Value)[column, 0].Style.BackColor == Color.Orange)
                        {
                            ((DataGridView)dic.Value)[column, 0].Style.ForeColor = Color.Red;
                            break;
                        };

                        ((DataGridView)dic.Value)[column, 0].Style.BackColor = Color.Aqua;
                        ((DataGridView)dic.Value)[column, 0].Style.ForeColor = Color.Black;
                        break;
                    };
                };
            };
        }

        //センシング増減で確保可能なIOポイント選択
        private void DisableIoPosGrid(ushort          usCh        ,
                                       TextBox       sens1Text1  ,
                                       TextBox       sens1Text2  ,
                                       TextBox       sens2Text1  ,
                                       TextBox       sens2Text2  ,
                                       CheckBox      sens1Check  ,
                                       CheckBox      sensBitCheck)
        {
            //増減環境チェック
            Dictionary<int, object> dicIo;

            // Repaints every cell of one channel from the two ranges. The first range
            // (sens1Text1/2) applies only while sens1Check is ticked, and the second range
            // (sens2Text1/2) applies only while sensBitCheck is ticked. Any usCh other than 0
            // selects channel 1.
            if (usCh == 0)
            {
                dicIo = new Dictionary<int, object>()
                {
                    {8 , ch0IoPosGrid1},
                    {16, ch0IoPosGrid2},
                    {24, ch0IoPosGrid3},
                    {32, ch0IoPosGrid4},
                    {40, ch0IoPosGrid5},
                    {48, ch0IoPosGrid6},
                    {56, ch0IoPosGrid7},
                    {64, ch0IoPosGrid8}
                };
            }
            else
            {
                dicIo = new Dictionary<int, object>()
                {
                    {8 , ch1IoPosGrid1},
                    {16, ch1IoPosGrid2},
                    {24, ch1IoPosGrid3},
                    {32, ch1IoPosGrid4},
                    {40, ch1IoPosGrid5},
                    {48, ch1IoPosGrid6},
                    {56, ch1IoPosGrid7},
                    {64, ch1IoPosGrid8}
                };
            }
            // The value -1 means no range given, and it matches no bit because every bit is 0 or
            // more. If only one of the two boxes is filled, the range collapses to that single
            // bit. Example: the first box is empty and the second holds 12, so the range is 12 to
            // 12.
            int sens1Range1 = -1;
            int sens1Range2 = -1;

            // When both boxes are filled and the first is larger than the second, no bit passes
            // the range test, so that range marks nothing. Example: 20 and 12 give an empty range.
            if (sens1Text1.Text != "") { sens1Range1 = int.Parse(sens1Text1.Text); sens1Range2 = sens1Range1; };
            if (sens1Text2.Text != "") { sens1Range2 = int.Parse(sens1Text2.Text); if (-1 == sens1Range1) { sens1Range1 = sens1Range2; }; };

            // The second range uses the same -1 default and the same collapse to one bit when only
            // one box is filled.
            int sens2Range1 = -1;
            int sens2Range2 = -1;

            if (sens2Text1.Text != "") { sens2Range1 = int.Parse(sens2Text1.Text); sens2Range2 = sens2Range1; };
            if (sens2Text2.Text != "") { sens2Range2 = int.Parse(sens2Text2.Text); if (-1 == sens2Range1) { sens2Range1 = sens2Range2; }; };

            int bit = 0;
            foreach (KeyValuePair<int, object> dic in dicIo)
            {
                // Column i holds bit key - (i + 1), so column 0 is the grid's highest bit.
                // Example: key 16 and column 6 give bit 9, which matches the b9 label.
                for (int i = 0; i < 8; i++)
                {
                    bit = dic.Key - (i + 1);
                    // The first-range pass runs before the second-range pass on the same cell, and
                    // the second pass reads the color the first one left. Example: an Empty cell
                    // inside both ranges turns Yellow here and then Orange below.
                    if (sens1Check.Checked)
                    {
                        if ((sens1Range1 <= bit) && (sens1Range2 >= bit)) //センシング1範囲
                        {
                            // Inside the first range, a Salmon cell joins as Orange. Any color
                            // that is neither Salmon nor Orange, Aqua and Empty included, is
                            // painted Yellow in the final else.
                            if (((DataGridView)dic.Value)[i, 0].Style.BackColor == Color.Salmon) //ビット選択
                            {
                                ((DataGridView)dic.Value)[i, 0].Style.BackColor = Color.Orange;
                            }
                            else if (((DataGridView)dic.Value)[i, 0].Style.BackColor == Color.Orange) //センシング1/ビット選択
                            {
                                // An Orange cell stays Orange only while the second range is on
                                // and still covers the bit; otherwise it drops back to Yellow.
                                // Example: with a second range of 4 to 6 and bit 10, the in-range
                                // test fails and the out-of-range test passes because 6 <= 10, so
                                // the cell becomes Yellow.
                                if (false == sensBitCheck.Checked)
                                {
                                    ((DataGridView)dic.Value)[i, 0].Style.BackColor = Color.Yellow;
                                }
                                else if (sens2Range1 <= bit && sens2Range2 >= bit) //センシング2範囲内
                                {
                                    ((DataGridView)dic.Value)[i, 0].Style.BackColor = Color.Orange;
                                }
                                else if (sens2Range1 >= bit || sens2Range2 <= bit) //センシング2範囲外
                                {
                                    ((DataGridView)dic.Value)[i, 0].Style.BackColor = Color.Yellow;
                                }
                                else
                                {
                                    ((DataGridView)dic.Value)[i, 0].Style.BackColor = Color.Orange;
                                };
                            }
                            else
                            {
                                ((DataGridView)dic.Value)[i, 0].Style.BackColor = Color.Yellow;
                            }

                        }
                        else
                        {
                            // Outside the first range only Yellow is cleared. An Orange cell is
                            // left as it is here, for the second pass to settle.
                            if (((DataGridView)dic.Value)[i, 0].Style.BackColor == Color.Yellow)
                            {
                                ((DataGridView)dic.Value)[i, 0].Style.BackColor = Color.Empty;
                            }
                        };
                    }
                    else
                    {
                        // With the first range switched off, every Yellow cell is freed; Orange
                        // cells are settled by the second pass.
                        if (((DataGridView)dic.Value)[i, 0].Style.BackColor == Color.Yellow)
                        {
                            ((DataGridView)dic.Value)[i, 0].Style.BackColor = Color.Empty;
                        }
                    };


                    // The second pass follows the first, with Salmon in the place of Yellow.
                    if (sensBitCheck.Checked)
                    {
                        if ((sens2Range1 <= bit) && (sens2Range2 >= bit)) //センシング2範囲内
                        {
                            // Inside the second range, Yellow becomes Orange, and Orange stays
                            // only while the first range is on and covers the bit. Empty becomes
                            // Salmon.
                            if (((DataGridView)dic.Value)[i, 0].Style.BackColor == Color.Yellow) //センシング1範囲
                            {
                                ((DataGridView)dic.Value)[i, 0].Style.BackColor = Color.Orange;
                            }
                            else if (((DataGridView)dic.Value)[i, 0].Style.BackColor == Color.Orange) //センシング1/ビット選択
                            {
                                // As in the first pass, when the first range is off or does not
                                // cover the bit, Orange drops to Salmon.
                                if (false == sens1Check.Checked)
                                {
                                    ((DataGridView)dic.Value)[i, 0].Style.BackColor = Color.Salmon;
                                }
                                else if (sens1Range1 <= bit && sens1Range2 >= bit) //センシング1範囲内
                                {
                                    ((DataGridView)dic.Value)[i, 0].Style.BackColor = Color.Orange;
                                }
                                else if (sens1Range1 >= bit || sens1Range2 <= bit) //センシング1範囲外
                                {
                                    ((DataGridView)dic.Value)[i, 0].Style.BackColor = Color.Salmon;
                                }
                                else
                                {
                                    ((DataGridView)dic.Value)[i, 0].Style.BackColor = Color.Orange;
                                };
                            }
                            else if (((DataGridView)dic.Value)[i, 0].Style.BackColor == Color.Aqua)
                            {
                                // A chosen position (Aqua) inside the second range keeps its
                                // color; continue moves on to the next column.
                                continue;
                            }
                            else
                            {
                                ((DataGridView)dic.Value)[i, 0].Style.BackColor = Color.Salmon;
                            }
                        }
                        else
                        {
                            // Leaving the second range frees only Salmon cells.
                            if (((DataGridView)dic.Value)[i, 0].Style.BackColor == Color.Salmon)
                            {
                                ((DataGridView)dic.Value)[i, 0].Style.BackColor = Color.Empty;
                            }
                        };
                    }
                    else
                    {
                        // With the second range switched off, every Salmon cell is freed.
                        if (((DataGridView)dic.Value)[i, 0].Style.BackColor == Color.Salmon)
                        {
                            ((DataGridView)dic.Value)[i, 0].Style.BackColor = Color.Empty;
                        }
                    };

                };
            };

            // Both channel counters are refreshed, whichever channel was repainted. The counts
            // come from the position boxes, not from the cell colors.
            ch0IoNumText.Text = GetCh0IoPoint().ToString();
            ch1IoNumText.Text = GetCh1IoPoint().ToString();
        }

        //IOポイントグリッドの初期化
        private void InitIoPosGrid(DataGridView dgv, int bitNo)
        {
            //IO状態表示のグリッド初期化
            dgv.ColumnHeadersVisible = false;
            //最終行に書き込み
            for (int i = 7; i >= 0; i--)
            {
                // Columns are labelled from right to left, so column 7 gets the starting bit and
                // column 0 gets the starting bit plus 7. Example: bitNo 8 labels column 7 as b8
                // and column 0 as b15.
                dgv.Rows[0].Cells[i].Value = "b" + bitNo.ToString();
                // Clearing the background also drops any range or selection color, so afterwards
                // every bit of the grid reads as free.
                dgv.Rows[0].Cells[i].Style.BackColor = Color.Empty;
                bitNo++;
            }
            // Setting CurrentCell to null leaves no cell current, so the grid shows no selection
            // highlight over the color state.
            dgv.CurrentCell = null;
        }

        //I/OポイントグリッドのIO図の文字色を初期化
        private void InitGridFontColor(DataGridView dgv, int bitNo)
        {
            //IO状態表示のグリッド初期化
            dgv.ColumnHeadersVisible = false;
            //最終行に書き込み
            for (int i = 7; i >= 0; i--)
            {
                // Only the text color is reset; backgrounds, and with them the range and selection
                // state, are kept. ChangeIoPosGrid calls this first so that red clash marks from
                // an earlier pass do not linger.
                dgv.Rows[0].Cells[i].Style.ForeColor = Color.Black;
                bitNo++;
            }
            dgv.CurrentCell = null;
        }

        //Ch0IOポイント選択
        private int SelectCh0IoPosGrid(object sender, DataGridViewCellEventArgs e, int nOffset)
        {
            // Handles a click on one cell of a channel 0 grid whose lowest bit is nOffset. It
            // returns 1 when the click was handled and 0 when a guard refused it. The sender is
            // cast to DataGridView, so it must be one.
            DataGridView grid = (DataGridView)sender;
            grid.CurrentCell = null;
            // An Empty cell is free, so it is assigned to the position box whose radio button is
            // checked.
            if (Color.Empty == grid[e.ColumnIndex, e.RowIndex].Style.BackColor)
            {
                //選択された
                if (mCh0IoPos.Count >= mCh0IoPosMax + 1) { return 0; };
                // The guard above refuses the click once mCh0IoPos holds more than mCh0IoPosMax
                // entries. Example: with mCh0IoPosMax at 3, a count of 3 passes and a count of 4
                // returns 0.
                if (ch0IoPos1Radio.Checked)
                {
                    // A box that already holds a bit first passes its stored offset, column and
                    // row to ch0IoPosEmpty, so the box's earlier cell is dealt with before the box
                    // is overwritten.
                    if (ch0IoPos1Text.Text != "") { ch0IoPosEmpty(ch0IoPosOffset[0], ch0IoPosColumn[0], ch0IoPosRow[0]); };
                    // The bit number is nOffset + 7 - column, the inverse of the right-to-left
                    // labels. Example: nOffset 8 and column 6 give 9, the b9 cell.
                    ch0IoPos1Text.Text = (nOffset + (8 - e.ColumnIndex) - 1).ToString();
                    // The column, row and offset are kept per box (indexes 0 to 3) so that the
                    // cell can be found again when the box is overwritten or cleared.
                    ch0IoPosColumn[0] = e.ColumnIndex;
                    ch0IoPosRow[0] = e.RowIndex;
                    ch0IoPosOffset[0] = nOffset;
                }
                else if (ch0IoPos2Radio.Checked)
                {
                    if (ch0IoPos2Text.Text != "") { ch0IoPosEmpty(ch0IoPosOffset[1], ch0IoPosColumn[1], ch0IoPosRow[1]); };
                    ch0IoPos2Text.Text = (nOffset + (8 - e.ColumnIndex) - 1).ToString();
                    ch0IoPosColumn[1] = e.ColumnIndex;
                    ch0IoPosRow[1] = e.RowIndex;
                    ch0IoPosOffset[1] = nOffset;
                }
                else if (ch0IoPos3Radio.Checked)
                {
                    if (ch0IoPos3Text.Text != "") { ch0IoPosEmpty(ch0IoPosOffset[2], ch0IoPosColumn[2], ch0IoPosRow[2]); };
                    ch0IoPos3Text.Text = (nOffset + (8 - e.ColumnIndex) - 1).ToString();
                    ch0IoPosColumn[2] = e.ColumnIndex;
                    ch0IoPosRow[2] = e.RowIndex;
                    ch0IoPosOffset[2] = nOffset;
                }
                else if (ch0IoPos4Radio.Checked)
                {
                    if (ch0IoPos4Text.Text != "") { ch0IoPosEmpty(ch0IoPosOffset[3], ch0IoPosColumn[3], ch0IoPosRow[3]); };
                    ch0IoPos4Text.Text = (nOffset + (8 - e.ColumnIndex) - 1).ToString();
                    ch0IoPosColumn[3] = e.ColumnIndex;
                    ch0IoPosRow[3] = e.RowIndex;
                    ch0IoPosOffset[3] = nOffset;
                };

                //選択されたビット状態を変更
                grid[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Aqua;
            }
            else
            {
                if (Color.Yellow == grid[e.ColumnIndex, e.RowIndex].Style.BackColor)
                {
                    //黄色（調整不可）は変更不可
                    return 0;
                }

                // Removes the plus-one form of the clicked bit (nOffset + 8 - column) from
                // mCh0IoPos. List.Remove drops only the first match and does nothing if the value
                // is absent. This step runs for every cell that is not Yellow, Salmon included,
                // before any branch.
                mCh0IoPos.Remove(nOffset + (8 - e.ColumnIndex));

                // With sensing on and both first-range boxes filled, the cell's new color depends
                // on the first range alone. A single filled box does not take this branch, unlike
                // in DisableIoPosGrid. A Salmon cell that takes this branch is cleared rather than
                // selected.
                if (ch0SensCheck.Checked &&
                    ch0Sens1RangeText1.Text != "" &&
                    ch0Sens1RangeText2.Text != "")
                {
                    int bit = nOffset + (8 - e.ColumnIndex - 1);
                    int Sens1Range1 = int.Parse(ch0Sens1RangeText1.Text);
                    int Sens1Range2 = int.Parse(ch0Sens1RangeText2.Text);

                    // A bit inside the first range returns to Yellow and its position box is left
                    // as it is. A bit outside the range is released from whichever box holds the
                    // same text.
                    if ((Sens1Range1 <= bit) && (Sens1Range2 >= bit))
                    {
                        grid[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Yellow;
                    }
                    else
                    {
                        // Only the first box whose text equals the bit is cleared. The match is an
                        // exact string comparison against the plain decimal form that the Select
                        // methods write.
                        if (ch0IoPos1Text.Text == bit.ToString())
                        {
                            ch0IoPos1Text.ResetText();
                            ch0IoPosColumn[0] = 0;
                            ch0IoPosRow[0] = 0;
                            ch0IoPosOffset[0] = 0;
                        }
                        else if (ch0IoPos2Text.Text == bit.ToString())
                        {
                            ch0IoPos2Text.ResetText();
                            ch0IoPosColumn[1] = 0;
                            ch0IoPosRow[1] = 0;
                            ch0IoPosOffset[1] = 0;
                        }
                        else if (ch0IoPos3Text.Text == bit.ToString())
                        {
                            ch0IoPos3Text.ResetText();
                            ch0IoPosColumn[2] = 0;
                            ch0IoPosRow[2] = 0;
                            ch0IoPosOffset[2] = 0;
                        }
                        else if (ch0IoPos4Text.Text == bit.ToString())
                        {
                            ch0IoPos4Text.ResetText();
                            ch0IoPosColumn[3] = 0;
                            ch0IoPosRow[3] = 0;
                            ch0IoPosOffset[3] = 0;
                        };
                        grid[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                    };
                }
                else if (Color.Salmon == grid[e.ColumnIndex, e.RowIndex].Style.BackColor)
                {
                    // A Salmon cell, in the second range only, can be chosen just like an Empty
                    // one, under the same count limit.
                    if (mCh0IoPos.Count >= mCh0IoPosMax + 1) { return 0; };
                    if (ch0IoPos1Radio.Checked)
                    {
                        if (ch0IoPos1Text.Text != "") { ch0IoPosEmpty(ch0IoPosOffset[0], ch0IoPosColumn[0], ch0IoPosRow[0]); };
                        ch0IoPos1Text.Text = (nOffset + (8 - e.ColumnIndex) - 1).ToString();
                        ch0IoPosColumn[0] = e.ColumnIndex;
                        ch0IoPosRow[0] = e.RowIndex;
                        ch0IoPosOffset[0] = nOffset;
                    }
                    else if (ch0IoPos2Radio.Checked)
                    {
                        if (ch0IoPos2Text.Text != "") { ch0IoPosEmpty(ch0IoPosOffset[1], ch0IoPosColumn[1], ch0IoPosRow[1]); };
                        ch0IoPos2Text.Text = (nOffset + (8 - e.ColumnIndex) - 1).ToString();
                        ch0IoPosColumn[1] = e.ColumnIndex;
                        ch0IoPosRow[1] = e.RowIndex;
                        ch0IoPosOffset[1] = nOffset;
                    }
                    else if (ch0IoPos3Radio.Checked)
                    {
                        if (ch0IoPos3Text.Text != "") { ch0IoPosEmpty(ch0IoPosOffset[2], ch0IoPosColumn[2], ch0IoPosRow[2]); };
                        ch0IoPos3Text.Text = (nOffset + (8 - e.ColumnIndex) - 1).ToString();
                        ch0IoPosColumn[2] = e.ColumnIndex;
                        ch0IoPosRow[2] = e.RowIndex;
                        ch0IoPosOffset[2] = nOffset;
                    }
                    else if (ch0IoPos4Radio.Checked)
                    {
                        if (ch0IoPos4Text.Text != "") { ch0IoPosEmpty(ch0IoPosOffset[3], ch0IoPosColumn[3], ch0IoPosRow[3]); };
                        ch0IoPos4Text.Text = (nOffset + (8 - e.ColumnIndex) - 1).ToString();
                        ch0IoPosColumn[3] = e.ColumnIndex;
                        ch0IoPosRow[3] = e.RowIndex;
                        ch0IoPosOffset[3] = nOffset;
                    };

                    //選択されたビット状態を変更
                    grid[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Aqua;
                }
                else
                {
                    // Any other color (Aqua or Orange) releases the bit: the matching box is
                    // cleared and the cell is set to Empty, even if it was Orange.
                    int bit = nOffset + (8 - e.ColumnIndex - 1);

                    if (ch0IoPos1Text.Text == bit.ToString())
                    {
                        ch0IoPos1Text.ResetText();
                        ch0IoPosColumn[0] = 0;
                        ch0IoPosRow[0] = 0;
                        ch0IoPosOffset[0] = 0;
                    }
                    else if (ch0IoPos2Text.Text == bit.ToString())
                    {
                        ch0IoPos2Text.ResetText();
                        ch0IoPosColumn[1] = 0;
                        ch0IoPosRow[1] = 0;
                        ch0IoPosOffset[1] = 0;
                    }
                    else if (ch0IoPos3Text.Text == bit.ToString())
                    {
                        ch0IoPos3Text.ResetText();
                        ch0IoPosColumn[2] = 0;
                        ch0IoPosRow[2] = 0;
                        ch0IoPosOffset[2] = 0;
                    }
                    else if (ch0IoPos4Text.Text == bit.ToString())
                    {
                        ch0IoPos4Text.ResetText();
                        ch0IoPosColumn[3] = 0;
                        ch0IoPosRow[3] = 0;
                        ch0IoPosOffset[3] = 0;
                    };
                    grid[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                };
            }
            // A refused click returns 0 earlier. The Yellow guard changes nothing, but the count
            // guard on a Salmon cell runs after the Remove above.
            return 1;
        }

        //Ch1IOポイント選択
        private int SelectCh1IoPosGrid(object sender, DataGridViewCellEventArgs e, int nOffset)
        {
            // This is the channel 1 counterpart of SelectCh0IoPosGrid. It uses the ch1 boxes,
            // per-box arrays, mCh1IoPos and the ch1 range boxes, with the same bit arithmetic and
            // color rules.
            DataGridView grid = (DataGridView)sender;
            grid.CurrentCell = null;
            if (Color.Empty == grid[e.ColumnIndex, e.RowIndex].Style.BackColor)
            {
                //選択された
                if (mCh1IoPos.Count >= mCh1IoPosMax + 1) { return 0; };
                if (ch1IoPos1Radio.Checked)
                {
                    if (ch1IoPos1Text.Text != "") { ch1IoPosEmpty(ch1IoPosOffset[0], ch1IoPosColumn[0], ch1IoPosRow[0]); };
                    ch1IoPos1Text.Text = (nOffset + (8 - e.ColumnIndex) - 1).ToString();
                    ch1IoPosColumn[0] = e.ColumnIndex;
                    ch1IoPosRow[0] = e.RowIndex;
                    ch1IoPosOffset[0] = nOffset;
                }
                else if (ch1IoPos2Radio.Checked)
                {
                    if (ch1IoPos2Text.Text != "") { ch1IoPosEmpty(ch1IoPosOffset[1], ch1IoPosColumn[1], ch1IoPosRow[1]); };
                    ch1IoPos2Text.Text = (nOffset + (8 - e.ColumnIndex) - 1).ToString();
                    ch1IoPosColumn[1] = e.ColumnIndex;
                    ch1IoPosRow[1] = e.RowIndex;
                    ch1IoPosOffset[1] = nOffset;
                }
                else if (ch1IoPos3Radio.Checked)
                {
                    if (ch1IoPos3Text.Text != "") { ch1IoPosEmpty(ch1IoPosOffset[2], ch1IoPosColumn[2], ch1IoPosRow[2]); };
                    ch1IoPos3Text.Text = (nOffset + (8 - e.ColumnIndex) - 1).ToString();
                    ch1IoPosColumn[2] = e.ColumnIndex;
                    ch1IoPosRow[2] = e.RowIndex;
                    ch1IoPosOffset[2] = nOffset;
                }
                else if (ch1IoPos4Radio.Checked)
                {
                    if (ch1IoPos4Text.Text != "") { ch1IoPosEmpty(ch1IoPosOffset[3], ch1IoPosColumn[3], ch1IoPosRow[3]); };
                    ch1IoPos4Text.Text = (nOffset + (8 - e.ColumnIndex) - 1).ToString();
                    ch1IoPosColumn[3] = e.ColumnIndex;
                    ch1IoPosRow[3] = e.RowIndex;
                    ch1IoPosOffset[3] = nOffset;
                };

                //選択されたビット状態を変更
                grid[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Aqua;
            }
            else
            {
                if (Color.Yellow == grid[e.ColumnIndex, e.RowIndex].Style.BackColor)
                {
                    //黄色（調整不可）は変更不可
                    return 0;
                }

                // As on channel 0, the plus-one position leaves mCh1IoPos before the color decides
                // the rest.
                mCh1IoPos.Remove(nOffset + (8 - e.ColumnIndex));

                // Only the first range is consulted here, and both of its boxes must be filled.
                if (ch1SensCheck.Checked &&
                    ch1Sens1RangeText1.Text != "" &&
                    ch1Sens1RangeText2.Text != "")
                {
                    int bit = nOffset + (8 - e.ColumnIndex - 1);
                    int Sens1Range1 = int.Parse(ch1Sens1RangeText1.Text);
                    int Sens1Range2 = int.Parse(ch1Sens1RangeText2.Text);

                    if ((Sens1Range1 <= bit) && (Sens1Range2 >= bit))
                    {
                        grid[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Yellow;
                    }
                    else
                    {
                        if (ch1IoPos1Text.Text == bit.ToString())
                        {
                            ch1IoPos1Text.ResetText();
                            ch1IoPosColumn[0] = 0;
                            ch1IoPosRow[0] = 0;
                            ch1IoPosOffset[0] = 0;
                        }
                        else if (ch1IoPos2Text.Text == bit.ToString())
                        {
                            ch1IoPos2Text.ResetText();
                            ch1IoPosColumn[1] = 0;
                            ch1IoPosRow[1] = 0;
                            ch1IoPosOffset[1] = 0;
                        }
                        else if (ch1IoPos3Text.Text == bit.ToString())
                        {
                            ch1IoPos3Text.ResetText();
                            ch1IoPosColumn[2] = 0;
                            ch1IoPosRow[2] = 0;
                            ch1IoPosOffset[2] = 0;
                        }
                        else if (ch1IoPos4Text.Text == bit.ToString())
                        {
                            ch1IoPos4Text.ResetText();
                            ch1IoPosColumn[3] = 0;
                            ch1IoPosRow[3] = 0;
                            ch1IoPosOffset[3] = 0;
                        };
                        grid[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                    };
                }
                else if (Color.Salmon == grid[e.ColumnIndex, e.RowIndex].Style.BackColor)
                {
                    // A Salmon cell is selected only if mCh1IoPos still has room.
                    if (mCh1IoPos.Count >= mCh1IoPosMax + 1) { return 0; };
                    if (ch1IoPos1Radio.Checked)
                    {
                        if (ch1IoPos1Text.Text != "") { ch1IoPosEmpty(ch1IoPosOffset[0], ch1IoPosColumn[0], ch1IoPosRow[0]); };
                        ch1IoPos1Text.Text = (nOffset + (8 - e.ColumnIndex) - 1).ToString();
                        ch1IoPosColumn[0] = e.ColumnIndex;
                        ch1IoPosRow[0] = e.RowIndex;
                        ch1IoPosOffset[0] = nOffset;
                    }
                    else if (ch1IoPos2Radio.Checked)
                    {
                        if (ch1IoPos2Text.Text != "") { ch1IoPosEmpty(ch1IoPosOffset[1], ch1IoPosColumn[1], ch1IoPosRow[1]); };
                        ch1IoPos2Text.Text = (nOffset + (8 - e.ColumnIndex) - 1).ToString();
                        ch1IoPosColumn[1] = e.ColumnIndex;
                        ch1IoPosRow[1] = e.RowIndex;
                        ch1IoPosOffset[1] = nOffset;
                    }
                    else if (ch1IoPos3Radio.Checked)
                    {
                        if (ch1IoPos3Text.Text != "") { ch1IoPosEmpty(ch1IoPosOffset[2], ch1IoPosColumn[2], ch1IoPosRow[2]); };
                        ch1IoPos3Text.Text = (nOffset + (8 - e.ColumnIndex) - 1).ToString();
                        ch1IoPosColumn[2] = e.ColumnIndex;
                        ch1IoPosRow[2] = e.RowIndex;
                        ch1IoPosOffset[2] = nOffset;
                    }
                    else if (ch1IoPos4Radio.Checked)
                    {
                        if (ch1IoPos4Text.Text != "") { ch1IoPosEmpty(ch1IoPosOffset[3], ch1IoPosColumn[3], ch1IoPosRow[3]); };
                        ch1IoPos4Text.Text = (nOffset + (8 - e.ColumnIndex) - 1).ToString();
                        ch1IoPosColumn[3] = e.ColumnIndex;
                        ch1IoPosRow[3] = e.RowIndex;
                        ch1IoPosOffset[3] = nOffset;
                    };

                    //選択されたビット状態を変更
                    grid[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Aqua;
                }
                else
                {
                    int bit = nOffset + (8 - e.ColumnIndex - 1);

                    if (ch1IoPos1Text.Text == bit.ToString())
                    {
                        ch1IoPos1Text.ResetText();
                        ch1IoPosColumn[0] = 0;
                        ch1IoPosRow[0] = 0;
                        ch1IoPosOffset[0] = 0;
                    }
                    else if (ch1IoPos2Text.Text == bit.ToString())
                    {
                        ch1IoPos2Text.ResetText();
                        ch1IoPosColumn[1] = 0;
                        ch1IoPosRow[1] = 0;
                        ch1IoPosOffset[1] = 0;
                    }
                    else if (ch1IoPos3Text.Text == bit.ToString())
                    {
                        ch1IoPos3Text.ResetText();
                        ch1IoPosColumn[2] = 0;
                        ch1IoPosRow[2] = 0;
                        ch1IoPosOffset[2] = 0;
                    }
                    else if (ch1IoPos4Text.Text == bit.ToString())
                    {
                        ch1IoPos4Text.ResetText();
                        ch1IoPosColumn[3] = 0;
                        ch1IoPosRow[3] = 0;
                        ch1IoPosOffset[3] = 0;
                    };
                    grid[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                };
            }
            return 1;
        }

        //確保したCh.0IOポイント情報
        private int GetCh0IoPoint()
        {
            // Counts the filled position boxes (0 to 4) and adds mCh0Pin2Cnt. Example: two filled
            // boxes and mCh0Pin2Cnt of 1 give 3.
            int ioNum = 0;

            if (ch0IoPos1Text.Text != "") { ioNum += 1; };
            if (ch0IoPos2Text.Text != "") { ioNum += 1; };
            if (ch0IoPos3Text.Text != "") { ioNum += 1; };
            if (ch0IoPos4Text.Text != "") { ioNum += 1; };
            ioNum += mCh0Pin2Cnt;
            return ioNum;
        }

        //確保したCh.1IOポイント情報
        private int GetCh1IoPoint()
        {
            // The channel 1 count is built the same way, from the ch1 boxes and mCh1Pin2Cnt.
            int ioNum = 0;

            if (ch1IoPos1Text.Text != "") { ioNum += 1; };
            if (ch1IoPos2Text.Text != "") { ioNum += 1; };
            if (ch1IoPos3Text.Text != "") { ioNum += 1; };
            if (ch1IoPos4Text.Text != "") { ioNum += 1; };
            ioNum += mCh1Pin2Cnt;
            return ioNum;
        }

        /// <summary>
        /// Returns true when two closed ranges share at least one bit. Example: 3 to 5 and 5 to 9
        /// share bit 5, so the result is true. Bit 0 is a valid bound; a negative bound (-1 means
        /// "no range") returns false. The four tests cover either range holding an end of the other.
        /// </summary>
        private bool SensRangesOverlap(int sens1Range1, int sens1Range2, int sens2Range1, int sens2Range2)
        {
            // The negative guard must come first, or the marker -1 would pass the tests below.
            // Example: -1 to -1 against -1 to 5 would meet the third test, since -1 <= -1 and 5 >=
            // -1.
            if (sens1Range1 < 0 || sens1Range2 < 0 || sens2Range1 < 0 || sens2Range2 < 0) { return false; };
            // The first two tests ask whether the first range holds the start or the end of the
            // second, and the last two ask the reverse, which catches a second range that
            // surrounds the first. Example: 4 to 6 against 2 to 8 fails the first two tests and
            // passes the third, since 2 <= 4 and 8 >= 4.
            if (sens1Range1 <= sens2Range1 && sens1Range2 >= sens2Range1) { return true; };
            if (sens1Range1 <= sens2Range2 && sens1Range2 >= sens2Range2) { return true; };
            if (sens2Range1 <= sens1Range1 && sens2Range2 >= sens1Range1) { return true; };
            if (sens2Range1 <= sens1Range2 && sens2Range2 >= sens1Range2) { return true; };
            // Ranges that share no bit reach this line. Example: 3 to 5 against 7 to 9 fails all
            // four tests.
            return false;
        }
    }

}
