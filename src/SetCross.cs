/*
 * Builds a random path of numbered cells on an 80-cell board of 8 rows by 10 columns (index n is
 * row n/10, column n%10; a nonzero value is the cell's order in the path). SetNextCross clears the
 * board, lays a short straight start segment from an edge cell, then appends shape strings of
 * relative moves at the path end until the cell count reaches a level-based maximum.
 * AvailibleCross checks a shape and SetCrossType writes it, moving the static end index. Every
 * fifth attempt tries a straight jump toward the most open side, and attempt 120 ends the loop.
 */
using UnityEngine;
public class SetCross
{
    /// <summary>
    /// Board cells, 8 rows of 10. A value of 0 means empty, and 1, 2, 3 and so on give the order of
    /// path cells. GetLastDirection and SetCrossType take the count of nonzero cells as the highest
    /// number on the board, which holds while the numbers run 1, 2, 3 without gaps.
    /// </summary>
    private int[] crossArray=new int[80];
    /// <summary>
    /// Static, so every SetCross instance reads and writes the same start index. getStartRnd sets
    /// it through GetStartInd, and SetStartCross lays the opening segment from it.
    /// </summary>
    private static int startCross;
    /// <summary>
    /// Static index of the current path end, shared by all instances. SetStartCross, SetCrossType
    /// and BlockCrossExc move it, and GetEndInd exposes it so SetNextCross can anchor the next
    /// shape there.
    /// </summary>
    private static int endCross;

    /// <summary>
    /// Path length target filled by CheckCrossMinMax from _level. No band covers a level of zero or
    /// below, so in that case it keeps its previous value, which is 0 on a new instance.
    /// </summary>
    private int _max;
    /// <summary>
    /// Set through SetLevel. It drives both the cell maximum and the highest shape group that
    /// SetNextCross may draw from.
    /// </summary>
    private int _level;
    /// <summary>
    /// Start direction as one of "Up", "Down", "Left" or "Right", chosen by getStartRnd and read by
    /// SetStartCross to lay the start segment.
    /// </summary>
    private string direction;
    /// <summary>
    /// Resets the static start and end indices, which also affects any other live instance, and
    /// clears the board. The level stays 0 until SetLevel is called.
    /// </summary>
    public SetCross()
    {
        startCross = 0;
        endCross = 0;
        direction = string.Empty;
        InitArray();
       
    }
    /// <summary>
    /// Must be called before SetNextCross. With the default 0, LevelHaveCrossType gives -1 and
    /// GetMaxCross leaves the maximum unchanged (0 on a fresh instance), so only the start segment
    /// gets built.
    /// </summary>
    public void SetLevel(int l)
    {
        _level = l;
    }
    /// <summary>
    /// Returns the static end index, that is, the last cell written by whichever placement step ran
    /// most recently.
    /// </summary>
    public int GetEndInd()
    {
        return endCross;
    }
  /// <summary>
  /// Picks a new random start cell and direction, overwriting the static start index, and returns
  /// the direction. Unlike CreateStartCross, it writes nothing to the board.
  /// </summary>
  public string getStartDirection()
    {
        getStartRnd();
        return direction;
    }
    /// <summary>
    /// Sets every board cell to empty. The start and end indices are left as they are.
    /// </summary>
    public void InitArray()
    {
        for(int i = 0; i < 80; i++)
        {
            crossArray[i] = 0;
        }
    }
    /// <summary>
    /// Draws one of 44 start slots and maps it to a start cell and a direction that points into the
    /// board. Slots 1-12 are columns 2-7 of the top two rows, heading Down. Slots 13-24 are the
    /// same columns of the bottom two rows, heading Up. Slots 25-32 are columns 0-1 of rows 2-5,
    /// heading Right, and 33-40 are columns 8-9 of rows 2-5, heading Left. Slots 41-44 are cells
    /// 11, 18, 61 and 68 near the corners, and each picks between two inward directions.
    /// </summary>
    private void getStartRnd()
    {
        // The float overload of Random.Range returns a value from 1 to 44.99 inclusive, and the
        // cast truncates it to 1 through 44. Using 44.99 lets slot 44 cover almost a full unit of
        // the range, like the others.
        int temp = (int)Random.Range(1, 44.99f);
        // The start cell is set from the same draw before the direction is chosen, so the two
        // always match. For example, a draw of 27 gives cell 30 heading Right.
        GetStartInd(temp);
       
        if (temp > 0 && temp < 13)
        {
            direction = "Down";
        }
        else if (temp > 12 && temp < 25)
        {
            direction = "Up";
        }
        else if (temp > 24 && temp < 33)
        {
            direction = "Right";
        }
        else if (temp > 32 && temp < 41)
        {
            direction = "Left";
        }
        else if (temp == 41)
        {
            // Cell 11 is one row down and one column in from the top-left corner, so either Right
            // or Down keeps the segment on the board. The cast of a value from 1 to 2.99 gives 1
            // or 2 with near-equal odds.
            int temp2 = (int)Random.Range(1, 2.99f);
            if (temp2 == 1)
            {
                direction = "Right";
            }
            else
            {
                direction = "Down";
            }
        }
        else if (temp == 42)
        {
            // Cell 18 is near the top-right corner, so the choice here is Left or Down.
            int temp2 = (int)Random.Range(1, 2.99f);
            if (temp2 == 1)
            {
                direction = "Left";
            }
            else
            {
                direction = "Down";
            }
        }
        else if (temp == 43)
        {
            // Cell 61 is near the bottom-left corner, so the choice here is Right or Up.
            int temp2 = (int)Random.Range(1,2.99f);
            if (temp2 == 1)
            {
                direction = "Right";
            }
            else
            {
                direction = "Up";
            }
        }
        else if (temp ==44)
        {
            // Cell 68 is near the bottom-right corner, so the choice here is Left or Up.
            int temp2 = (int)Random.Range(1, 2.99f);
            if (temp2 == 1)
            {
                direction = "Left";
            }
            else
            {
                direction = "Up";
            }
        }
    }
    /// <summary>
    /// Translates a start slot from getStartRnd into a board index through a fixed table. Values
    /// outside 1 to 44 leave the static start index unchanged. A segment of up to four cells, laid
    /// in the direction getStartRnd pairs with the slot, stays inside the board. For example, cell
    /// 77 heading Up with four cells ends at 47.
    /// </summary>
    private void GetStartInd(int i)
    {
        if (i == 1)
        {
            // Slots 1-12 cover columns 2 to 7 of row 0 and then of row 1.
            startCross = 2;
        }
        else if (i == 2)
        {
            startCross = 3;
        }
        else if (i == 3)
        {
            startCross = 4;
        }
        else if (i == 4)
        {
            startCross = 5;
        }
        else if (i == 5)
        {
            startCross = 6;
        }
        else if (i == 6)
        {
            startCross = 7;
        }
        else if (i == 7)
        {
            startCross = 12;
        }
        else if (i == 8)
        {
            startCross = 13;
        }
        else if (i == 9)
        {
            startCross = 14;
        }
        else if (i == 10)
        {
            startCross = 15;
        }
        else if (i == 11)
        {
            startCross = 16;
        }
        else if (i == 12)
        {
            startCross = 17;
        }
        else if (i == 13)
        {

            // Slots 13-24 cover the bottom rows: 62-67 in row 6, then 72-77 in row 7.
            startCross = 62;
        }
        else if (i == 14)
        {

            startCross = 63;
        }
        else if (i == 15)
        {

            startCross = 64;
        }
        else if (i == 16)
        {

            startCross = 65;
        }
        else if (i == 17)
        {

            startCross = 66;
        }
        else if (i == 18)
        {

            startCross = 67;
        }
        else if (i == 19)
        {
            startCross = 72;
        }
        else if (i == 20)
        {
            startCross = 73;
        }
        else if (i == 21)
        {
            startCross = 74;
        }
        else if (i == 22)
        {
            startCross = 75;
        }
        else if (i == 23)
        {
            startCross = 76;
        }
        else if (i == 24)
        {
            startCross = 77;
        }
        else if (i == 25)
        {

            // Slots 25-32 pair columns 0 and 1 of rows 2 to 5.
            startCross = 20;

        }
        else if (i == 26)
        {

            startCross = 21;
        }
        else if (i == 27)
        {

            startCross = 30;
        }
        else if (i == 28)
        {

            startCross = 31;
        }
        else if (i == 29)
        {

            startCross = 40;
        }
        else if (i == 30)
        {

            startCross = 41;
        }
        else if (i == 31)
        {

            startCross = 50;
        }
        else if (i == 32)
        {

            startCross = 51;
        }
        else if (i == 33)
        {

            // Slots 33-40 pair columns 8 and 9 of rows 2 to 5.
            startCross = 28;
        }
        else if (i == 34)
        {

            startCross = 29;
        }
        else if (i == 35)
        {
            startCross = 38;
        }
        else if (i == 36)
        {

            startCross = 39;
        }
        else if (i == 37)
        {

            startCross = 48;

        }
        else if (i == 38)
        {

            startCross = 49;
        }
        else if (i == 39)
        {

            startCross = 58;
        }
        else if (i == 40)
        {

            startCross = 59;
        }
        else if (i == 41)
        {

            // Slots 41-44 are the four near-corner cells, for which getStartRnd allows two
            // possible directions.
            startCross = 11;
        }
        else if (i == 42)
        {

            startCross = 18;
        }
        else if (i == 43)
        {

            startCross = 61;
        }
        else if (i == 44)
        {

            startCross = 68;
        }
    }
    /// <summary>
    /// Maps the level to the path length target in bands. Levels 1-5 give 10 and 6-10 give 16, then
    /// the target rises by 2 per band to 34, which covers 126-200. After that it is 36, 38, 42 and
    /// 46, and 50 above 500. For example, level 7 gives 16 and level 320 gives 42. A level of 0 or
    /// less matches no band and leaves _max unchanged.
    /// </summary>
    private void CheckCrossMinMax()
    {
        if (_level > 0 && _level < 6)
        {
            _max = 10;
        }
        else if (_level > 5 && _level < 11)
        {
            _max = 16;
        }
        else if (_level > 10 && _level < 16)
        {
            _max = 18;
        }
        else if (_level > 15 && _level < 21)
        {
            _max = 20;
        }
        else if (_level > 20 && _level < 31)
        {
            _max = 22;
        }
        else if (_level > 30 && _level < 41)
        {
            _max = 24;
        }
        else if (_level > 40 && _level < 51)
        {
            _max = 26;
        }
        else if (_level > 50 && _level < 76)
        {
            _max = 28;
        }
        else if (_level > 75 && _level < 101)
        {
            _max = 30;
        }
        else if (_level > 100 && _level < 126)
        {
            _max = 32;
        }
        else if (_level > 125 && _level < 151)
        {
            _max = 34;
        }
        else if (_level > 150 && _level < 201)
        {
            _max = 34;
        }
        else if (_level > 200 && _level < 251)
        {
            _max = 36;
        }
        else if (_level > 250 && _level < 301)
        {
            _max = 38;
        }
        else if (_level > 300 && _level < 401)
        {
            _max = 42;
        }
        else if (_level > 400 && _level < 501)
        {
            _max = 46;
        }
        else if (_level > 500)
        {
            _max = 50;
        }
    }
    /// <summary>
    /// Recomputes the target from the current level on each call, so a SetLevel between calls takes
    /// effect. SetNextCross stops adding shapes once the nonzero cell count reaches this value,
    /// though the last shape added can push the count past it.
    /// </summary>
    public int GetMaxCross()
    {
        CheckCrossMinMax();
        return _max;
    }

    /// <summary>
    /// Gives the highest shape group SetNextCross may use: 3 at levels 1-5, rising to 15 above
    /// level 300, or -1 for a level of 0 or less. For example, level 7 gives 4 and level 120 gives
    /// 12. SetNextCross first tries one shape from exactly this group, then draws random groups up
    /// to it.
    /// </summary>
    public int LevelHaveCrossType()
    {
        if (_level > 0 && _level < 6)
        {
            return 3;
        }
        else if (_level > 5 && _level < 11)
        {
            return 4;
        }
        else if (_level > 10 && _level < 16)
        {
            return 5;
        }
        else if (_level > 15 && _level < 21)
        {
            return 6;
        }
        else if (_level > 20 && _level < 31)
        {
            return 7;
        }
        else if (_level > 30 && _level < 41)
        {
            return 8;
        }
        else if (_level > 40 && _level < 51)
        {
            return 9;
        }
        else if (_level > 50 && _level < 76)
        {
            return 10;
        }
        else if (_level > 75 && _level < 101)
        {
            return 11;
        }
        else if (_level > 100 && _level < 151)
        {
            return 12;
        }
        else if (_level > 150 && _level < 201)
        {
            return 13;
        }
        else if (_level > 200 && _level < 301)
        {
            return 14;
        }
        else if (_level > 300)
        {
            return 15;
        }
        else
        {
            return -1;
        }
    }
    /// <summary>
    /// Counts nonzero cells. When path cells are numbered 1 to n without gaps, this count also
    /// equals the highest number on the board. SetCrossType and BlockCrossExc use that to continue
    /// the numbering, and GetLastDirection uses it to find the last two cells.
    /// </summary>
    public int GetCrossCount()
    {
        int temp = 0;
        for(int i = 0; i < 80; i++)
        {
            if (crossArray[i] != 0)
            {
                temp++;
            }
        }
        return temp;
    }
    /// <summary>
    /// Lays the opening segment of 2, 3 or 4 cells. Random.Range(2.25f, 4.05f) truncates to 2 for
    /// values from 2.25 to 3, to 3 for values from 3 to 4, and to 4 only for 4 to 4.05, so
    /// four-cell starts are rare. getStartRnd must run before SetStartCross, because SetStartCross
    /// reads the start index and direction it sets. The board is not cleared here; SetNextCross
    /// calls InitArray first.
    /// </summary>
    public void CreateStartCross()
    {
        int temp = (int)Random.Range(2.25f,4.05f) ;
       
       
        getStartRnd();
        SetStartCross(temp);
        
    }
    /// <summary>
    /// Lays the start segment of i cells from the static start index along direction, numbering the
    /// first cell 1. endCross is placed i-1 steps away, where a step is ±1 for Left or Right and
    /// ±10 for Up or Down. For example, start 30 heading Right with i = 4 gives end 33. Inner cells
    /// are only sometimes filled, so consecutive numbers can be two or three cells apart, and
    /// CheckThroughtCross then refuses the cells between them.
    /// </summary>
    private void SetStartCross(int i)
    {
        // With an empty direction, endCross keeps whatever value it had before this call.
        if (direction!= string.Empty)
        {
            if (direction == "Right")
            {
                // Right adds i-1 columns; start 20 with i = 3 ends at 22.
                endCross = startCross + (i - 1);
            }
            else if (direction == "Left")
            {
                // Left subtracts i-1 columns; start 29 with i = 4 ends at 26.
                endCross = startCross - (i - 1);
            }
            else if (direction == "Down")
            {
                // Down adds 10 per step; start 5 with i = 3 ends at 25.
                endCross = startCross + (i - 1) * 10;
            }
            else if (direction == "Up")
            {
                // Up subtracts 10 per step; start 72 with i = 2 ends at 62.
                endCross = startCross - (i - 1) * 10;
            }
        }
        // The first cell is always 1. The board must already be clear, since any leftover cell
        // would add to GetCrossCount.
        crossArray[startCross] = 1;
        // Two cells: the end takes 2, so the numbering has no gap.
        if (i == 2)
        {
            crossArray[endCross] = 2;
        }
        if (i == 3)
        {

            // Three cells: a draw of 0 or 1 decides whether the middle cell is filled. With 1, the
            // middle is start plus half the signed offset, so start 62 heading Up gives end 42 and
            // middle 62 + (-20)/2 = 52, numbered 2 with the end 3. With 0, the middle stays empty
            // and the end takes 2.
            int temp = (int)Random.Range(0f, 1.99f);
            if (temp == 1)
            {
                int temp2 = (endCross - startCross) / 2;
                crossArray[startCross + temp2] = 2;
                crossArray[endCross] = 3;
            }
            else
            {
                crossArray[endCross] = 2;
            }
        }
        if (i == 4)
        {
            // Four cells: the absolute offset is 3 for Left or Right and 30 for Up or Down, so
            // temp5 < 10 separates horizontal segments from vertical ones. temp is 1 for draws
            // below 2 and 2 otherwise, so the partly filled form comes about twice as often. With
            // 1, both inner cells get 2 and 3 and the end gets 4. With 2, a coin flip leaves one
            // inner cell at 0 and numbers the other 2 and the end 3.
            int temp5 = UnityEngine.Mathf.Abs(endCross -  startCross);
            int temp = (int)Random.Range(1.5f, 2.99f);
            if (temp5 < 10)
            {
                if (direction == "Right" && temp == 1)
                {
                    // Fully filled form: start+1 and start+2 become 2 and 3, and the end becomes
                    // 4.
                    crossArray[startCross + 1] = 2;
                    crossArray[startCross + 2] = 3;
                    crossArray[endCross] = 4;
                }
                else if (direction == "Right" && temp == 2)
                {
                    int temp2 = (int)Random.Range(1, 2.99f);
                    if(temp2 == 1)
                    {
                        // Here the first inner cell stays empty and the second becomes 2, so the
                        // link from 1 to 2 spans two columns.
                        crossArray[startCross + 1] = 0;
                        crossArray[startCross + 2] = 2;
                        crossArray[endCross] = 3;
                    }
                    else
                    {
                        crossArray[startCross + 1] = 2;
                        crossArray[startCross + 2] = 0;
                        crossArray[endCross] = 3;
                    }
                }
                if (direction == "Left" && temp == 1)
                {
                    crossArray[startCross - 1] = 2;
                    crossArray[startCross - 2] = 3;
                    crossArray[endCross] = 4;
                }
                else if (direction == "Left" && temp == 2)
                {
                    int temp2 = (int)Random.Range(1, 2.99f);
                    if (temp2 == 1)
                    {
                        crossArray[startCross - 1] = 0;
                        crossArray[startCross - 2] = 2;
                        crossArray[endCross] = 3;
                    }
                    else
                    {
                        crossArray[startCross - 1] = 2;
                        crossArray[startCross - 2] =0;
                        crossArray[endCross] = 3;
                    }
                }
            }
            else
            {
                // Vertical segments use ±10 and ±20 for the inner cells, following the same
                // pattern as the horizontal branch.
                if (direction == "Down" && temp == 1)
                {
                    crossArray[startCross + 10] = 2;
                    crossArray[startCross + 20] = 3;
                    crossArray[endCross] = 4;
                }
                else if (direction == "Down" && temp == 2)
                {
                    int temp2 = (int)Random.Range(1, 2.99f);
                    if (temp2 == 1)
                    {
                        crossArray[startCross + 10] = 0;
                        crossArray[startCross + 20] = 2;
                        crossArray[endCross] = 3;
                    }
                    else
                    {
                        crossArray[startCross + 10] = 2;
                        crossArray[startCross + 20] = 0;
                        crossArray[endCross] = 3;
                    }
                }
                if (direction == "Up" && temp == 1)
                {
                    crossArray[startCross - 10] = 2;
                    crossArray[startCross - 20] = 3;
                    crossArray[endCross] = 4;
                }
                else if (direction == "Up" && temp == 2)
                {
                    int temp2 = (int)Random.Range(1, 2.99f);
                    if (temp2 == 1)
                    {
                        crossArray[startCross - 10] = 0;
                        crossArray[startCross - 20] = 2;
                        crossArray[endCross] = 3;
                    }
                    else
                    {
                        crossArray[startCross - 10] = 2;
                        crossArray[startCross - 20] = 0;
                        crossArray[endCross] = 3;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Finds the cells holding the highest number (the count) and the number before it, and
    /// classifies the step between them. If the last cell has the larger index, a gap under 10
    /// reads as Right and anything larger as Down. Otherwise, a gap over 9 reads as Up and anything
    /// smaller as Left. For example, previous at 25 and last at 45 is a gap of 20, so Down;
    /// previous at 34 and last at 31 gives Left.
    /// </summary>
    public string GetLastDirection()
    {
        // The highest number is taken to be the count, so this depends on the numbering running 1
        // to n.
        int crossCount = GetCrossCount();
        int crossCountBefore = crossCount - 1;
        int temp1 = -1;
        int temp2 = -1;
        for(int i = 0; i < 80; i++)
        {
            if (getArray(i) == crossCount)
            {
                temp1 = i;
            }
            if (getArray(i) == crossCountBefore)
            {
                temp2 = i;
            }
        }
        if (temp1 > temp2)
        {
            if(temp1-temp2 < 10)
            {
                return "Right";
            }
            else
            {
                return "Down";
            }
        }
        else
        {
            if(temp2 - temp1 > 9)
            {
                return "Up";
            }
            else
            {
                return "Left";
            }
        }
    }
    /// <summary>
    /// Picks which way BlockCrossExc should jump from eInd, given the direction of the last step.
    /// It counts empty cells to the board edge straight ahead and to both sides, never back the way
    /// the path came. It returns "Block" plus the side with the most, such as "BlockUp". Ties
    /// involving the straight-ahead count are broken at random. A tie between only the two sides
    /// goes to Left when heading Up or Down, and to Up when heading Left or Right.
    /// </summary>
    public string PosibleDirection(int eInd,string lDire)
    {
      
        int BlockUp = 0;
        int BlockDown = 0;
        int BlockLeft = 0;
        int BlockRight = 0;
        // temp gives 1 or 2 for two-way ties, and temp2 gives 1, 2 or 3 for three-way ties. Both
        // are drawn on every call, whether or not a tie occurs.
        int temp = (int)Random.Range(1, 2.99f);
        int temp2 = (int)Random.Range(1, 3.99f);
        // Heading Up, the Down count is left out. Take an empty board at eInd 34: Up sees 24, 14
        // and 4 (3 cells), Left sees 30-33 (4) and Right sees 35-39 (5). Up is below both sides,
        // and the larger side gives "BlockRight".
        if (lDire == "Up")
        {
            BlockUp = CheckBlockUp(eInd);
            BlockLeft = ChekcBlockLeft(eInd);
            BlockRight = CheckBlockRight(eInd);
           
                // Straight ahead strictly beats both sides, so the path keeps going the same way.
                if (BlockUp > BlockLeft && BlockUp > BlockRight)
                {
                    return "BlockUp";
                }
                else if (BlockUp == BlockLeft && BlockUp > BlockRight)
                {
                    // Straight ahead ties the left side and both beat the right, so a coin flip
                    // decides between the two.
                    if (temp == 1)
                    {
                        return "BlockUp";
                    }
                    else
                    {
                        return "BlockLeft";
                    }
                }
                else if (BlockUp > BlockLeft && BlockUp == BlockRight)
                {
                    if (temp == 1)
                    {
                        return "BlockUp";
                    }
                    else
                    {
                        return "BlockRight";
                    }
                }
                else if (BlockUp == BlockLeft && BlockUp == BlockRight)
                {
                    // Three-way tie: temp2 picks Up, Right or Left.
                    if (temp2 == 1)
                    {
                        return "BlockUp";
                    }
                    else if (temp2 == 2)
                    {
                        return "BlockRight";
                    }
                    else
                    {
                        return "BlockLeft";
                    }
                }
                // From here straight ahead loses to at least one side. Below both, the larger side
                // wins; otherwise the one side that beats it wins.
                if (BlockUp < BlockLeft && BlockUp < BlockRight)
                {
                    if (BlockLeft >= BlockRight)
                    {
                        return "BlockLeft";
                    }
                    else
                    {
                        return "BlockRight";
                    }
                }
                else if (BlockUp < BlockLeft && BlockUp >= BlockRight)
                {
                    return "BlockLeft";
                }
                else if (BlockUp < BlockRight && BlockUp >= BlockLeft)
                {
                    return "BlockRight";
                }
            
           
        }

        else if (lDire == "Down")
        {
            // Heading Down mirrors the Up case, using the count toward row 7 in place of the count
            // toward row 0.
            BlockDown = CheckBlockDown(eInd);
            BlockLeft = ChekcBlockLeft(eInd);
            BlockRight = CheckBlockRight(eInd);
           
                if (BlockDown > BlockLeft && BlockDown > BlockRight)
                {
                    return "BlockDown";
                }
                else if (BlockDown == BlockLeft && BlockDown > BlockRight)
                {
                    if (temp == 1)
                    {
                        return "BlockDown";
                    }
                    else
                    {
                        return "BlockLeft";
                    }
                }
                else if (BlockDown > BlockLeft && BlockDown == BlockRight)
                {
                    if (temp == 1)
                    {
                        return "BlockDown";
                    }
                    else
                    {
                        return "BlockRight";
                    }
                }
                else if (BlockDown == BlockLeft && BlockDown == BlockRight)
                {
                    if (temp2 == 1)
                    {
                        return "BlockDown";
                    }
                    else if (temp2 == 2)
                    {
                        return "BlockRight";
                    }
                    else
                    {
                        return "BlockLeft";
                    }
                }
                if (BlockDown < BlockLeft && BlockDown < BlockRight)
                {
                    if (BlockLeft >= BlockRight)
                    {
                        return "BlockLeft";
                    }
                    else
                    {
                        return "BlockRight";
                    }
                }
                else if (BlockDown < BlockLeft && BlockDown >= BlockRight)
                {
                    return "BlockLeft";
                }
                else if (BlockDown < BlockRight && BlockDown >= BlockLeft)
                {
                    return "BlockRight";
                }
           
        }
        else if (lDire == "Left")
        {
            // Heading Left, the sides are Up and Down. In a three-way tie, temp2 of 2 maps to Down
            // and 3 maps to Up.
            BlockLeft = ChekcBlockLeft(eInd);
            BlockUp = CheckBlockUp(eInd);
            BlockDown = CheckBlockDown(eInd);
           
                if (BlockLeft > BlockUp && BlockLeft > BlockDown)
                {
                    return "BlockLeft";
                }
                else if (BlockLeft == BlockUp && BlockLeft > BlockDown)
                {
                    if (temp == 1)
                    {
                        return "BlockLeft";
                    }
                    else
                    {
                        return "BlockUp";
                    }
                }
                else if (BlockLeft > BlockUp && BlockLeft == BlockDown)
                {
                    if (temp == 1)
                    {
                        return "BlockLeft";
                    }
                    else
                    {
                        return "BlockDown";
                    }
                }
                else if (BlockLeft == BlockUp && BlockLeft == BlockDown)
                {
                    if (temp2 == 1)
                    {
                        return "BlockLeft";
                    }
                    else if (temp2 == 2)
                    {
                        return "BlockDown";
                    }
                    else
                    {
                        return "BlockUp";
                    }
                }
                if (BlockLeft < BlockUp && BlockLeft < BlockDown)
                {
                    if (BlockUp >= BlockDown)
                    {
                        return "BlockUp";
                    }
                    else
                    {
                        return "BlockDown";
                    }
                }
                else if (BlockLeft < BlockUp && BlockLeft >= BlockDown)
                {
                    return "BlockUp";
                }
                else if (BlockLeft < BlockDown && BlockLeft >= BlockUp)
                {
                    return "BlockDown";
                }
           
        }
        else if (lDire == "Right")
        {
            // Heading Right mirrors the Left case, using the count toward column 9.
            BlockRight = CheckBlockRight(eInd);
            BlockUp = CheckBlockUp(eInd);
            BlockDown = CheckBlockDown(eInd);
            
                if (BlockRight > BlockUp && BlockRight > BlockDown)
                {
                    return "BlockRight";
                }
                else if (BlockRight == BlockUp && BlockRight > BlockDown)
                {
                    if (temp == 1)
                    {
                        return "BlockRight";
                    }
                    else
                    {
                        return "BlockUp";
                    }
                }
                else if (BlockRight > BlockUp && BlockRight == BlockDown)
                {
                    if (temp == 1)
                    {
                        return "BlockRight";
                    }
                    else
                    {
                        return "BlockDown";
                    }
                }
                else if (BlockRight == BlockUp && BlockRight == BlockDown)
                {
                    if (temp2 == 1)
                    {
                        return "BlockRight";
                    }
                    else if (temp2 == 2)
                    {
                        return "BlockDown";
                    }
                    else
                    {
                        return "BlockUp";
                    }
                }
                if (BlockRight < BlockUp && BlockRight < BlockDown)
                {
                    if (BlockUp >= BlockDown)
                    {
                        return "BlockUp";
                    }
                    else
                    {
                        return "BlockDown";
                    }
                }
                else if (BlockRight < BlockUp && BlockRight >= BlockDown)
                {
                    return "BlockUp";
                }
                else if (BlockRight < BlockDown && BlockRight >= BlockUp)
                {
                    return "BlockDown";
                }
           
        }
        
        // Only reached when lDire is not one of the four direction names, since each branch above
        // returns for every ordering of its three counts. BlockCrossExc ignores the empty string.
        return string.Empty;
    }
    /// <summary>
    /// Extends the path by one straight jump from endInd in the direction PosibleDirection chose.
    /// It walks outward cell by cell toward the edge and takes the first cell that is empty and not
    /// on an existing link, as judged by CheckThroughtCross. That cell is numbered count+1 and
    /// becomes the new end. Cells passed over stay empty, so the jump can span several cells. If no
    /// cell qualifies, or PosDire is empty or unknown, nothing changes.
    /// </summary>
    private void BlockCrossExc(int endInd,string PosDire)
    {
        int blockcount = -1;
        int tempCrossCount = GetCrossCount();
        if (PosDire == "BlockUp")
        {
            // The cells above endInd number its row, so i runs from 1 to the row; endInd 34 tests
            // 24, 14, then 4. Setting i to blockcount ends the loop at the first hit.
            blockcount = endInd / 10 + 1;
            for (int i = 1; i < blockcount; i++)
            {
                if (crossArray[endInd - i * 10] == 0 && CheckThroughtCross(endInd - i * 10))
                {
                    crossArray[endInd - i * 10] = tempCrossCount + 1;
                    endCross = endInd - i * 10;
                    i = blockcount;
                }
            }
        }
        else if (PosDire == "BlockDown")
        {
            // There are 7 - row cells below, and the farthest one tested is column + 70, which is
            // never past 79.
            blockcount = 7 - endInd / 10 + 1;
            for (int i = 1; i < blockcount; i++)
            {
                if (crossArray[endInd + i * 10] == 0 && CheckThroughtCross(endInd + i * 10))
                {
                    crossArray[endInd + i * 10] = tempCrossCount + 1;
                    endCross = endInd + i * 10;
                    i = blockcount;
                }
            }
        }
        else if (PosDire == "BlockRight")
        {
            // There are 9 - column cells to the right within the row; endInd 34 tests 35 through
            // 39.
            blockcount = 9 - endInd % 10 + 1;
            for (int i = 1; i < blockcount; i++)
            {
                if (crossArray[endInd + i] == 0 && CheckThroughtCross(endInd + i))
                {
                    crossArray[endInd + i] = tempCrossCount + 1;
                    endCross = endInd + i;
                    i = blockcount;
                }
            }
        }
        else if (PosDire == "BlockLeft")
        {
            // The number of cells to the left equals the column, reaching down to column 0 of the
            // same row.
            blockcount = endInd % 10 + 1;
            for (int i = 1; i < blockcount; i++)
            {
                if (crossArray[endInd - i] == 0 && CheckThroughtCross(endInd - i))
                {
                    crossArray[endInd - i] = tempCrossCount + 1;
                    endCross = endInd - i;
                    i = blockcount;
                }
            }
        }
    }
    /// <summary>
    /// Tries the four single-step shapes down, up, right and left in that fixed order, and places
    /// the first one that fits at endInd. If none fits, the board is unchanged. Because of this
    /// order, a down step is taken whenever it fits.
    /// </summary>
    private void BlockCross1(int endInd)
    {
        string temp = string.Empty;
        // The loop index only selects which shape to try next.
        for(int i = 0; i < 4; i++)
        {
            if (i == 0)
            {
                temp = CrossType_11();
                // AvailibleCross only reads the board. SetCrossType then writes the same string
                // from the same end, so the check and the write agree.
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    // The break keeps later shapes from being tested from the old end against a
                    // board that now includes the new cells.
                    break;
                }
            }else if (i == 1)
            {
                temp = CrossType_12();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 2)
            {
                temp = CrossType_13();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 3)
            {
                temp = CrossType_14();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 4)
            {
                temp = CrossType_35();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
        }
    }//iki
    /// <summary>
    /// Applies the same first-fit pattern to the eight two-step L shapes (one move, then a quarter
    /// turn), tried from CrossType_21 to CrossType_28. At most one shape is added per call.
    /// </summary>
    private void BlockCross2(int endInd)
    {
        string temp = string.Empty;
        for (int i = 0; i < 8; i++)
        {
            if (i == 0)
            {
                temp = CrossType_21();
                // Shapes are tried in a fixed order, so the first string is used wherever it fits
                // and the later ones only where the earlier ones fail.
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 1)
            {
                temp = CrossType_22();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 2)
            {
                temp = CrossType_23();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 3)
            {
                temp = CrossType_24();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 4)
            {
                temp = CrossType_25();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 5)
            {
                temp = CrossType_26();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 6)
            {
                temp = CrossType_27();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 7)
            {
                temp = CrossType_28();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
        }
    }//3 crosses
    /// <summary>
    /// First fit among the eight three-step U shapes CrossType_31 to 38. They go out, across and
    /// back, so the new end lies next to the old end.
    /// </summary>
    private void BlockCross3(int endInd)
    {
        string temp = string.Empty;
        for (int i = 0; i < 8; i++)
        {
            if (i == 0)
            {
                temp = CrossType_31();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 1)
            {
                temp = CrossType_32();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 2)
            {
                temp = CrossType_33();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 3)
            {
                temp = CrossType_34();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 4)
            {
                temp = CrossType_35();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 5)
            {
                temp = CrossType_36();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 6)
            {
                temp = CrossType_37();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 7)
            {
                temp = CrossType_38();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
        }
    }//4 crosses
    /// <summary>
    /// First fit among CrossType_41 to 48, five-move loops. For example, u,u,l,d,r2 from an end E
    /// visits E-10, E-20, E-21 and E-11, then moves two columns to E-9.
    /// </summary>
    private void BlockCross4(int endInd)
    {
        string temp = string.Empty;
        for (int i = 0; i < 8; i++)
        {
            if (i == 0)
            {
                // AvailibleCross and SetCrossType receive the same string and end index, which
                // keeps the check and the write in step.
                temp = CrossType_41();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                }
            }
            else if (i == 1)
            {
                temp = CrossType_42();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 2)
            {
                temp = CrossType_43();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 3)
            {
                temp = CrossType_44();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 4)
            {
                temp = CrossType_45();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 5)
            {
                temp = CrossType_46();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 6)
            {
                temp = CrossType_47();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 7)
            {
                temp = CrossType_48();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
        }
    }//5 crosses
    /// <summary>
    /// First fit among CrossType_51 to 58, three-move zigzags; r,d,r from E gives E+1, E+11, E+12.
    /// </summary>
    private void BlockCross5(int endInd)
    {
        string temp = string.Empty;
        for (int i = 0; i < 8; i++)
        {
            if (i == 0)
            {
                temp = CrossType_51();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 1)
            {
                temp = CrossType_52();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 2)
            {
                temp = CrossType_53();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 3)
            {
                temp = CrossType_54();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 4)
            {
                temp = CrossType_55();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 5)
            {
                temp = CrossType_56();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 6)
            {
                temp = CrossType_57();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 7)
            {
                temp = CrossType_58();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
        }
    }//6 crosses
    /// <summary>
    /// First fit among CrossType_61 to 68, four-move shapes; r,u,r,d from E gives E+1, E-9, E-8,
    /// E+2.
    /// </summary>
    private void BlockCross6(int endInd)
    {
        string temp = string.Empty;
        for (int i = 0; i < 8; i++)
        {
            if (i == 0)
            {
                temp = CrossType_61();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 1)
            {
                temp = CrossType_62();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 2)
            {
                temp = CrossType_63();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 3)
            {
                temp = CrossType_64();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 4)
            {
                temp = CrossType_65();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 5)
            {
                temp = CrossType_66();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 6)
            {
                temp = CrossType_67();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 7)
            {
                temp = CrossType_68();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                  
                }
            }
        }
    }//7 crosses
    /// <summary>
    /// First fit among CrossType_71 to 78, seven moves that include two- and three-cell jumps.
    /// d,d,r,u,l2,d2,r3 from 34 gives 44, 54, 55, 45, 43, 63, 66.
    /// </summary>
    private void BlockCross7(int endInd)
    {
        string temp = string.Empty;
        for (int i = 0; i < 8; i++)
        {
            if (i == 0)
            {
                temp = CrossType_71();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                  
                }
            }
            else if (i == 1)
            {
                temp = CrossType_72();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 2)
            {
                temp = CrossType_73();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 3)
            {
                temp = CrossType_74();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 4)
            {
                temp = CrossType_75();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                 
                }
            }
            else if (i == 5)
            {
                temp = CrossType_76();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
         
                }
            }
            else if (i == 6)
            {
                temp = CrossType_77();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
            
                }
            }
            else if (i == 7)
            {
                temp = CrossType_78();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
               
                }
            }
        }
    }//8 crosses
    /// <summary>
    /// First fit among CrossType_81 to 88, ten moves. From 30, r2,d,d,l,u,r2,r,d2,l,u3 gives 32,
    /// 42, 52, 51, 41, 43, 44, 64, 63, 33.
    /// </summary>
    private void BlockCross8(int endInd)
    {
        string temp = string.Empty;
        for (int i = 0; i < 8; i++)
        {
            if (i == 0)
            {
                temp = CrossType_81();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 1)
            {
                temp = CrossType_82();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                  
                }
            }
            else if (i == 2)
            {
                temp = CrossType_83();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                 
                }
            }
            else if (i == 3)
            {
                temp = CrossType_84();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                
                }
            }
            else if (i == 4)
            {
                temp = CrossType_85();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                  
                }
            }
            else if (i == 5)
            {
                temp = CrossType_86();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 6)
            {
                temp = CrossType_87();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                 
                }
            }
            else if (i == 7)
            {
                temp = CrossType_88();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                  
                }
            }
        }//9 crosses
    }
    /// <summary>
    /// First fit among CrossType_91 to 98, eight moves. From 30, r,r,d,d,r,u,l2,u2 gives 31, 32,
    /// 42, 52, 53, 43, 41, 21.
    /// </summary>
    private void BlockCross9(int endInd)
    {
        string temp = string.Empty;
        for (int i = 0; i < 8; i++)
        {
            if (i == 0)
            {
                temp = CrossType_91();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 1)
            {
                temp = CrossType_92();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 2)
            {
                temp = CrossType_93();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 3)
            {
                temp = CrossType_94();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 4)
            {
                temp = CrossType_95();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
         
                }
            }
            else if (i == 5)
            {
                temp = CrossType_96();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                  
                }
            }
            else if (i == 6)
            {
                temp = CrossType_97();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 7)
            {
                temp = CrossType_98();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
        }//10 crosses
    }
    /// <summary>
    /// First fit among CrossType_101 to 108, ten moves. From 4, d2,d,r,u,u2,r2,d4,l,u2,l3 gives 24,
    /// 34, 35, 25, 5, 7, 47, 46, 26, 23.
    /// </summary>
    private void BlockCross10(int endInd)
    {
        string temp = string.Empty;
        for (int i = 0; i < 8; i++)
        {
            if (i == 0)
            {
                temp = CrossType_101();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 1)
            {
                temp = CrossType_102();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 2)
            {
                temp = CrossType_103();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 3)
            {
                temp = CrossType_104();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                 
                }
            }
            else if (i == 4)
            {
                temp = CrossType_105();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 5)
            {
                temp = CrossType_106();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                  
                }
            }
            else if (i == 6)
            {
                temp = CrossType_107();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                  
                }
            }
            else if (i == 7)
            {
                temp = CrossType_108();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                 
                }
            }
        }//11 crosses
    }
    /// <summary>
    /// First fit among CrossType_111 to 118, ten moves. From 52, r,u,u,l,d,r3,r,d,l,u3 gives 53,
    /// 43, 33, 32, 42, 45, 46, 56, 55, 25.
    /// </summary>
    private void BlockCross11(int endInd)
    {
        string temp = string.Empty;
        for (int i = 0; i < 8; i++)
        {
            if (i == 0)
            {
                temp = CrossType_111();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 1)
            {
                temp = CrossType_112();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 2)
            {
                temp = CrossType_113();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 3)
            {
                temp = CrossType_114();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 4)
            {
                temp = CrossType_115();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 5)
            {
                temp = CrossType_116();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                  
                }
            }
            else if (i == 6)
            {
                temp = CrossType_117();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 7)
            {
                temp = CrossType_118();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
        }//12 crosses
    }
    /// <summary>
    /// First fit among CrossType_121 to 128, ten moves. From 30, r2,r,d,l,u2,u,l,d,r2,d3 gives 32,
    /// 33, 43, 42, 22, 12, 11, 21, 23, 53.
    /// </summary>
    private void BlockCross12(int endInd)
    {
        string temp = string.Empty;
        for (int i = 0; i < 8; i++)
        {
            if (i == 0)
            {
                temp = CrossType_121();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 1)
            {
                temp = CrossType_122();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 2)
            {
                temp = CrossType_123();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 3)
            {
                temp = CrossType_124();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 4)
            {
                temp = CrossType_125();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 5)
            {
                temp = CrossType_126();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 6)
            {
                temp = CrossType_127();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 7)
            {
                temp = CrossType_128();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
        }//13 crosses
    }
    /// <summary>
    /// First fit among CrossType_131 to 138, eleven moves. From 50, r2,r,r,u,l,d2,l,l,d,r,u4 gives
    /// 52, 53, 54, 44, 43, 63, 62, 61, 71, 72, 32.
    /// </summary>
    private void BlockCross13(int endInd)
    {
        string temp = string.Empty;
        for (int i = 0; i < 8; i++)
        {
            if (i == 0)
            {
                temp = CrossType_131();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 1)
            {
                temp = CrossType_132();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 2)
            {
                temp = CrossType_133();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 3)
            {
                temp = CrossType_134();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 4)
            {
                temp = CrossType_135();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                  
                }
            }
            else if (i == 5)
            {
                temp = CrossType_136();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 6)
            {
                temp = CrossType_137();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 7)
            {
                temp = CrossType_138();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
        }//14 crosses
    }
    /// <summary>
    /// First fit among CrossType_141 to 148, eleven moves. From 30, r2,r,d,l,u2,u,l,d,r2,d3,l2
    /// follows the group-12 walk to 53, then moves on to 51.
    /// </summary>
    private void BlockCross14(int endInd)
    {
        string temp = string.Empty;
        for (int i = 0; i < 8; i++)
        {
            if (i == 0)
            {
                temp = CrossType_141();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 1)
            {
                temp = CrossType_142();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 2)
            {
                temp = CrossType_143();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 3)
            {
                temp = CrossType_144();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 4)
            {
                temp = CrossType_145();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 5)
            {
                temp = CrossType_146();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 6)
            {
                temp = CrossType_147();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 7)
            {
                temp = CrossType_148();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
        }//15 crosses
    }
    /// <summary>
    /// First fit among CrossType_151 to 158, ten moves. From 20, r,r,r,u,l,d2,d2,l,u5,r3 gives 21,
    /// 22, 23, 13, 12, 32, 52, 51, 1, 4. From 60, the second d2 would leave the board, so
    /// AvailibleCross rejects the string there.
    /// </summary>
    private void BlockCross15(int endInd)
    {
        string temp = string.Empty;
        for (int i = 0; i < 8; i++)
        {
            if (i == 0)
            {
                temp = CrossType_151();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 1)
            {
                temp = CrossType_152();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
            else if (i == 2)
            {
                temp = CrossType_153();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 3)
            {
                temp = CrossType_154();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 4)
            {
                temp = CrossType_155();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 5)
            {
                temp = CrossType_156();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 6)
            {
                temp = CrossType_157();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                    
                }
            }
            else if (i == 7)
            {
                temp = CrossType_158();
                if (AvailibleCross(temp, endInd))
                {
                    SetCrossType(temp, endInd);
                    break;
                   
                }
            }
        }//16 crosses
    }
   
    /// <summary>
    /// Builds a whole new path. It clears the board, lays the start segment, tries one shape from
    /// the level's top group, then loops adding random shapes until the count reaches GetMaxCross.
    /// SetLevel must come first. After each step the loop re-reads the count and the end index,
    /// because every placement moves both.
    /// </summary>
    public void SetNextCross()
    {
        // Clearing comes first because CreateStartCross only adds cells, and GetCrossCount counts
        // every nonzero cell.
        InitArray();
        CreateStartCross();
        // The start segment's end is the anchor for the first shape.
        int lastCrossEndInd = GetEndInd();
        int levelMaxCrossType = LevelHaveCrossType();//which cross types can be in this level
        // One shape from exactly the top group is tried first; if none of its strings fit at the
        // start end, nothing is added here. A level of 0 or less gives -1, so no group runs.
        if (levelMaxCrossType == 3)
        {
            BlockCross3(lastCrossEndInd);
        }
        if (levelMaxCrossType == 4)
        {
            BlockCross4(lastCrossEndInd);
        }
        if (levelMaxCrossType == 5)
        {
            BlockCross5(lastCrossEndInd);
        }
        if (levelMaxCrossType == 6)
        {
            BlockCross6(lastCrossEndInd);
        }
        if (levelMaxCrossType == 7)
        {
            BlockCross7(lastCrossEndInd);
        }
        if (levelMaxCrossType == 8)
        {
            BlockCross8(lastCrossEndInd);
        }
        if (levelMaxCrossType == 9)
        {
            BlockCross9(lastCrossEndInd);
        }
        if (levelMaxCrossType == 10)
        {
            BlockCross10(lastCrossEndInd);
        }
        if (levelMaxCrossType == 11)
        {
            BlockCross11(lastCrossEndInd);
        }
        if (levelMaxCrossType == 12)
        {
            BlockCross12(lastCrossEndInd);
        }
        if (levelMaxCrossType == 13)
        {
            BlockCross13(lastCrossEndInd);
        }
        if (levelMaxCrossType == 14)
        {
            BlockCross14(lastCrossEndInd);
        }
        if (levelMaxCrossType == 15)
        {
            BlockCross15(lastCrossEndInd);
        }
        // At a level of 0 or less, crossMax is 0 on a fresh instance, so the loop below does not
        // run.
        int crossMax = GetMaxCross();
        int crossCount = GetCrossCount();
        int endInd = GetEndInd();
        int whileCount = 0;
        // The count can overshoot crossMax because a whole shape is added at once. For example, at
        // 14 of 16 cells, a ten-move shape ends the path at 24 cells.
        while (crossCount < crossMax)
        {
            // The float overload returns a value from 1 to levelMaxCrossType inclusive, which is
            // then truncated. Groups 1 to levelMaxCrossType-1 therefore come up almost always, and
            // the top group only on an exact hit of the upper bound. Group 1, the single steps, is
            // in range at every positive level.
            int randCrossType = (int)Random.Range(1f, levelMaxCrossType);
            if (randCrossType == 1)
            {
                BlockCross1(endInd);
                // Re-reading after the call matters: a placement changes both the count and the
                // end, while a shape that did not fit changes neither.
                crossCount = GetCrossCount();
                endInd = GetEndInd();
            }
            
            else if (randCrossType == 2)
            {
                BlockCross2(endInd);
                crossCount = GetCrossCount();
                endInd = GetEndInd();
            }
            else
            if (randCrossType == 3)
            {
                BlockCross3(endInd);
                crossCount = GetCrossCount();
                endInd = GetEndInd();
            }
            else if (randCrossType == 4)
            {
                BlockCross4(endInd);
                crossCount = GetCrossCount();
                endInd = GetEndInd();
            }
            else if (randCrossType == 5)
            {
                BlockCross5(endInd);
                crossCount = GetCrossCount();
                endInd = GetEndInd();
            }
            else if (randCrossType == 6)
            {
                BlockCross6(endInd);
                crossCount = GetCrossCount();
                endInd = GetEndInd();
            }
            else if (randCrossType == 7)
            {
                BlockCross7(endInd);
                crossCount = GetCrossCount();
                endInd = GetEndInd();
            }
            else if (randCrossType == 8)
            {
                BlockCross8(endInd);
                crossCount = GetCrossCount();
                endInd = GetEndInd();
            }
            else if (randCrossType == 9)
            {
                BlockCross9(endInd);
                crossCount = GetCrossCount();
                endInd = GetEndInd();
            }
            else if (randCrossType == 10)
            {
                BlockCross10(endInd);
                crossCount = GetCrossCount();
                endInd = GetEndInd();
            }
            else if (randCrossType == 11)
            {
                BlockCross11(endInd);
                crossCount = GetCrossCount();
                endInd = GetEndInd();
            }
            else if (randCrossType == 12)
            {
                BlockCross12(endInd);
                crossCount = GetCrossCount();
                endInd = GetEndInd();
            }
            else if (randCrossType == 13)
            {
                BlockCross13(endInd);
                crossCount = GetCrossCount();
                endInd = GetEndInd();
            }
            else if (randCrossType == 14)
            {
                BlockCross14(endInd);
                crossCount = GetCrossCount();
                endInd = GetEndInd();
            }
            else if (randCrossType == 15)
            {
                BlockCross15(endInd);
                crossCount = GetCrossCount();
                endInd = GetEndInd();
            }
            // Every fifth pass, whatever the shapes did, tries a straight jump toward the side
            // with the most empty cells. This can move the end out of a spot where no shape fits.
            whileCount++;
            if(whileCount % 5 == 0)
            {
                // GetLastDirection reports the direction of the link into the current end, so the
                // jump never heads straight back along it.
                string tempDir = PosibleDirection(endInd, GetLastDirection());
                BlockCrossExc(endInd, tempDir);
                crossCount = GetCrossCount();
                endInd = GetEndInd();
            }
            // After 120 passes, the count is pushed above crossMax so the while test fails. A path
            // can end shorter than crossMax this way.
            if(whileCount == 120) 
            {//infinite loop
                crossCount = crossMax + 5;
            }
        }
        
    }
   
  

    /// <summary>
    /// Tests, without writing, whether a shape string can be laid from eInd. Each comma-separated
    /// token is a letter u, d, r or l with an optional one-digit length, so r2 moves two columns.
    /// The walk lands on each target in turn and accepts it only if it is on the board, empty, and
    /// not on an existing link. The result is true only when every token's cell passes.
    /// </summary>
    private bool AvailibleCross(string crossTypeStr,int eInd)
    {

        bool retVal = false;
        int endInd = eInd;
        string[] point = crossTypeStr.Split(',');
        int count = 0;
        // tempInd is the current landing cell, endInd the walk position, and tempInd2 the previous
        // landing cell, which the row test uses.
        int tempInd = endInd;
        int tempInd2 = tempInd;
        for (int i = 0; i < point.Length; i++)
        {
            
            // In a two-character token, the digit is the step length; TryParse leaves size at 0
            // when the digit cannot be read.
            if (point[i].Length == 2)
            {
                string a = point[i].Substring(0, 1);
                string b = point[i].Substring(1, 1);
                int size;
                int.TryParse(b,out size);
                // Up and down need no row test, since ±10 keeps the column and leaving the top or
                // bottom is caught by the range test below.
                if (a == "u")//-10
                {
                    tempInd = endInd - size * 10;
                    endInd = tempInd;
                    tempInd2 = tempInd;
                }
                else if (a == "d")//+10
                {
                    tempInd = endInd + size * 10;
                    endInd = tempInd;
                    tempInd2 = tempInd;
                }
                else if (a == "r")//+1
                {
                    // Right and left moves must stay in the row of the previous landing cell. For
                    // example, 39 followed by r gives 40, which is row 4 against row 3, so the
                    // shape is rejected rather than wrapping to the next row.
                    tempInd = endInd + size;
                    if (tempInd2 / 10 == tempInd / 10)
                    {
                        endInd = tempInd;
                        tempInd2 = tempInd;
                    }
                    else
                    {
                        retVal = false;
                        break;
                    }

                }
                else if (a == "l")//-1
                {
                    // Integer division truncates toward zero, so a step from 0 to -1 still looks
                    // like row 0; the range test below rejects it instead.
                    tempInd = endInd - size;
                    if (tempInd2 / 10 == tempInd / 10)
                    {
                        endInd = tempInd;
                        tempInd2 = tempInd;
                    }
                    else
                    {
                        retVal = false;
                        break;
                    }
                }
            }else if(point[i].Length == 1)
            {
                if (point[i] == "u")//-10
                {
                    tempInd = endInd - 10;
                    endInd = tempInd;
                    tempInd2 = tempInd;
                }
                else if (point[i] == "d")//+10
                {
                    tempInd = endInd + 10;
                    endInd = tempInd;
                    tempInd2 = tempInd;
                }
                else if (point[i] == "r")//+1
                {
                    tempInd = endInd + 1;
                    if (tempInd2 / 10 == tempInd / 10)
                    {
                        endInd = tempInd;
                        tempInd2 = tempInd;
                    }
                    else
                    {
                        retVal = false;
                        break;
                    }

                }
                else if (point[i] == "l")//-1
                {
                    tempInd = endInd - 1;
                    if (tempInd2 / 10 == tempInd / 10)
                    {
                        endInd = tempInd;
                        tempInd2 = tempInd;
                    }
                    else
                    {
                        retVal = false;
                        break;
                    }

                }

            }
            // Each landing cell is checked against the board as it was before this shape, since
            // nothing is written here. Cells skipped by a longer step are not checked.
            if (tempInd >-1 && tempInd < 80)
            {//siniri asti mi?
              
                if (crossArray[tempInd] == 0 && CheckThroughtCross(tempInd))
                {
                    count++;
                }
                else
                {
                    retVal = false;
                    break;
                }
            }
            else
            {
                retVal = false;
                break;
            }
        }
        // count matches the token count only when no break happened, because each break exits
        // before incrementing.
        if (count == point.Length)
        {
            retVal = true;
            PosibleDirection(tempInd,GetLastDirection());
        }
        return retVal;
    }
    /// <summary>
    /// Returns false when ind lies between two path cells with consecutive numbers in the same
    /// column or row, that is, on a straight link that skips empty cells. For example, with 14 = 3
    /// and 44 = 4, cells 24 and 34 are refused, which keeps a new cell from landing on that link.
    /// </summary>
    private bool CheckThroughtCross(int ind)
    {
       
        if (CheckUpDownCross(ind) || CheckLeftRightCross(ind))
        {
            return false; 
        }
        
        return true;
    }
    /// <summary>
    /// Compares each nonzero cell above ind in its column with every nonzero cell below it. Any
    /// pair whose numbers differ by 1 means ind sits on a vertical link, and the pair need not be
    /// the nearest filled cells. For ind in row 3, the loops test up to 3 cells above and 4 below.
    /// </summary>
    private bool CheckUpDownCross(int ind)
    {
        int temp1 = ind / 10 + 1;
        int temp2 = 7-ind / 10 + 1;
        int tempSayi = 0;
        int tempSayi2 = 0;
        for (int i = 1; i < temp1; i++)
        {
            if (crossArray[ind - (i * 10)] != 0)
            {
                tempSayi2 = crossArray[ind - (i * 10)];
                for (int j = 1; j < temp2; j++)
                {
                    if (crossArray[ind + (j * 10)] != 0)
                    {
                        tempSayi = crossArray[ind + (j * 10)];
                        int fark = Mathf.Abs(tempSayi - tempSayi2);
                        if (fark == 1)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Applies the same test along the row: i covers the columns left of ind and j those to its
    /// right, so ind 34 tests 33 to 30 against 35 to 39.
    /// </summary>
    private bool CheckLeftRightCross(int ind)
    {
        int temp1 = ind % 10 + 1;
        int temp2 =  9-ind%10 + 1;
        int tempSayi = 0;
        int tempSayi2 = 0;
        for (int i = 1; i < temp1; i++)
        {
            if (crossArray[ind - i] != 0)
            {
                tempSayi = crossArray[ind - i];
                for (int j = 1; j < temp2; j++)
                {
                    if (crossArray[ind + j] != 0)
                    {
                        tempSayi2 = crossArray[ind + j];
                        int fark = Mathf.Abs(tempSayi2 - tempSayi);
                        if (fark == 1)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Writes a shape string from eInd, continuing the numbering: the token at position i gets
    /// count+1+i, and endCross follows the last written cell. For example, with count 4 and end 34,
    /// "u,r" writes 24 = 5 and 25 = 6 and leaves the end at 25. There are no bounds or row tests
    /// here; each BlockCross method checks AvailibleCross with the same arguments before calling
    /// it.
    /// </summary>
    public void SetCrossType(string crossTypeStr, int eInd)
    {
       
        int endInd = eInd;
        // The count is read once, before any write, so the new numbers run on from the previous
        // highest without gaps.
        int crossCount = GetCrossCount() + 1;
        string[] point = crossTypeStr.Split(',');
        int tempInd = endInd;
        for (int i = 0; i < point.Length; i++)
        {
            if (point[i].Length == 2)
            {
                string a = point[i].Substring(0, 1);
                string b = point[i].Substring(1, 1);
                int size;
                int.TryParse(b,out size);
                if (a == "u")//-10
                {
                    tempInd = endInd - size * 10;
                    endInd = tempInd;
                }
                else if (a == "d")//+10
                {
                    tempInd = endInd + size * 10;
                    endInd = tempInd;
                }
                else if (a == "r")//+1
                {
                    tempInd = endInd + size ;
                    endInd = tempInd;
                }
                else if (a == "l")//-1
                {
                    tempInd = endInd - size;
                    endInd = tempInd;
                }
                // Numbering by token position means a shape of k tokens adds exactly k consecutive
                // numbers.
                crossArray[tempInd] =crossCount +i;
                endCross = tempInd;
            }else if(point[i].Length == 1)
            {
                if (point[i] == "u")//-10
                {
                    tempInd = endInd - 10;
                    endInd = tempInd;
                }
                else if (point[i] == "d")//+10
                {
                    tempInd = endInd + 10;
                    endInd = tempInd;
                }
                else if (point[i] == "r")//+1
                {
                    tempInd = endInd + 1;
                    endInd = tempInd;
                }
                else if (point[i] == "l")//-1
                {
                    tempInd = endInd - 1;
                    endInd = tempInd;
                }
                crossArray[tempInd] =crossCount +i;
                endCross = tempInd;
            }
        }
       
    }
    /// <summary>
    /// Counts empty cells straight above eInd up to row 0, without stopping at filled cells; 34
    /// checks 24, 14 and 4.
    /// </summary>
    private int CheckBlockUp(int eInd)
    {
        int temp1 = eInd/10;
        int temp2 = 0;
        for (int i = 1; i <= temp1; i++)
        {
            if (crossArray[eInd - i * 10] == 0)
            {
                temp2++;
            }
        }
        return temp2;
    }
    /// <summary>
    /// Counts empty cells below eInd down to row 7; 7 - row cells are checked.
    /// </summary>
    private int CheckBlockDown(int eInd)
    {
        int temp1 = 7-eInd / 10;
        int temp2 = 0;
        for (int i = 1; i <= temp1; i++)
        {
            if (crossArray[eInd + i * 10] == 0)
            {
                temp2++;
            }
        }
        return temp2;
    }
    /// <summary>
    /// Counts empty cells to the left of eInd down to column 0 of the same row.
    /// </summary>
    private int ChekcBlockLeft(int eInd)
    {
        int temp1 = eInd % 10;
        int temp2 = 0;
        for (int i = 1; i <= temp1; i++)
        {
            if (crossArray[eInd - i] == 0)
            {
                temp2++;
            }
        }
        return temp2;
    }
    /// <summary>
    /// Counts empty cells to the right of eInd up to column 9 of the same row.
    /// </summary>
    private int CheckBlockRight(int eInd)
    {
        int temp1 = 9 - eInd % 10;
        int temp2 = 0;
        for (int i = 1; i <= temp1; i++)
        {
            if (crossArray[eInd + i] == 0)
            {
                temp2++;
            }
        }
        return temp2;
    }
    /// <summary>
    /// Reads one board cell: 0 for empty, otherwise the cell's order in the path. i must be 0 to
    /// 79.
    /// </summary>
    public int getArray(int i)
    {
        return crossArray[i];
    }

    //cross types
    private string CrossType_11()
    {
        // Group 1 shapes are single steps; "d" from E lands on E+10.
        return "d";
    }
    private string CrossType_12()
    {
        return "u";
    }
    private string CrossType_13()
    {
        return "r";
    }
    private string CrossType_14()
    {
        return "l";
    }
    //
    private string CrossType_21()
    {
        // Group 2 is a step followed by a quarter turn; "u,r" from E gives E-10 and then E-9.
        return "u,r";
    }
    private string CrossType_22()
    {
        return "u,l";
    }
    private string CrossType_23()
    {
        return "r,d";
    }
    private string CrossType_24()
    {
        return "l,d";
    }
    private string CrossType_25()
    {
        return "d,r";
    }
    private string CrossType_26()
    {
        return "d,l";
    }
    private string CrossType_27()
    {
        return "r,u";
    }
    private string CrossType_28()
    {
        return "l,u";
    }
    //
    private string CrossType_31()
    {
        // Group 3 goes out, across and back; "u,r,d" from E gives E-10, E-9 and E+1, ending next
        // to E.
        return "u,r,d";
    }
    private string CrossType_32()
    {
        return "u,l,d";
    }
    private string CrossType_33()
    {
        return "l,d,r";
    }
    private string CrossType_34()
    {
        return "r,d,l";
    }
    private string CrossType_35()
    {
        return "d,r,u";
    }
    private string CrossType_36()
    {
        return "d,l,u";
    }
    private string CrossType_37()
    {
        return "l,u,r";
    }
    private string CrossType_38()
    {
        return "r,u,l";
    }
    //
    private string CrossType_41()
    {
        // Group 4 is two steps out, a turn, a step back and a two-cell move, which leaves the new
        // end beside the first cell placed.
        return "u,u,l,d,r2";
    }
    private string CrossType_42()
    {
        return "u,u,r,d,l2";
    }
    private string CrossType_43()
    {
        return "r,r,u,l,d2";
    }
    private string CrossType_44()
    {
        return "l,l,u,r,d2";
    }
    private string CrossType_45()
    {
        return "d,d,l,u,r2";
    }
    private string CrossType_46()
    {
        return "d,d,r,u,l2";
    }
    private string CrossType_47()
    {
        return "r,r,d,l,u2";
    }
    private string CrossType_48()
    {
        return "l,l,d,r,u2";
    }
    //
    private string CrossType_51()
    {
        // Group 5 holds zigzags; "r,d,r" gives E+1, E+11 and E+12.
        return "r,d,r";
    }
    private string CrossType_52()
    {
        return "l,d,l";
    }
    private string CrossType_53()
    {
        return "d,r,d";
    }
    private string CrossType_54()
    {
        return "d,l,d";
    }
    private string CrossType_55()
    {
        return "r,u,r";
    }
    private string CrossType_56()
    {
        return "l,u,l";
    }
    private string CrossType_57()
    {
        return "u,r,u";
    }
    private string CrossType_58()
    {
        return "u,l,u";
    }
    //
    private string CrossType_61()
    {
        // Group 6: "r,u,r,d" gives E+1, E-9, E-8 and E+2, ending two columns right of E.
        return "r,u,r,d";
    }
    private string CrossType_62()
    {
        return "l,u,l,d";
    }
    private string CrossType_63()
    {
        return "d,l,d,r";
    }
    private string CrossType_64()
    {
        return "d,r,d,l";
    }
    private string CrossType_65()
    {
        return "r,d,r,u";
    }
    private string CrossType_66()
    {
        return "l,d,l,u";
    }
    private string CrossType_67()
    {
        return "u,l,u,r";
    }
    private string CrossType_68()
    {
        return "u,r,u,l";
    }
    //
    private string CrossType_71()
    {
        // 72 mirrors 71 left to right, and 73 is 71 turned a quarter (d to r, r to u, u to l). The
        // other five strings follow from these by mirroring.
        return "d,d,r,u,l2,d2,r3";
    }
    private string CrossType_72()
    {
        return "d,d,l,u,r2,d2,l3";
    }
    private string CrossType_73()
    {
        return "r,r,u,l,d2,r2,u3";
    }
    private string CrossType_74()
    {
        return "l,l,u,r,d2,l2,u3";
    }
    private string CrossType_75()
    {
        return "u,u,r,d,l2,u2,r3";
    }
    private string CrossType_76()
    {
        return "u,u,l,d,r2,u2,l3";
    }
    private string CrossType_77()
    {
        return "r,r,d,l,u2,r2,d3";
    }
    private string CrossType_78()
    {
        return "l,l,d,r,u2,l2,d3";
    }
    //
    private string CrossType_81()
    {
        return "r2,d,d,l,u,r2,r,d2,l,u3";
    }
    private string CrossType_82()
    {
        // This string is the left-right mirror of the one above it.
        return "l2,d,d,r,u,l2,l,d2,r,u3";
    }
    private string CrossType_83()
    {
        return "d2,l,l,u,r,d2,d,l2,u,r3";
    }
    private string CrossType_84()
    {
        return "d2,r,r,u,l,d2,d,r2,u,l3";
    }
    private string CrossType_85()
    {
        return "r2,u,u,l,d,r2,r,u2,l,d3";
    }
    private string CrossType_86()
    {
        return "l2,u,u,r,d,l2,l,u2,r,d3";
    }
    private string CrossType_87()
    {
        return "u2,l,l,d,r,u2,u,l2,d,r3";
    }
    private string CrossType_88()
    {
        return "u2,r,r,d,l,u2,u,r2,d,l3";
    }
    //
    private string CrossType_91()
    {
        return "r,r,d,d,r,u,l2,u2";
    }
    private string CrossType_92()
    {
        return "l,l,d,d,l,u,r2,u2";
    }
    private string CrossType_93()
    {
        // From 4, d,d,r,r,d,r,u2,l2 gives 14, 24, 25, 26, 36, 37, 17, 15.
        return "d,d,r,r,d,r,u2,l2";
    }
    private string CrossType_94()
    {
        return "d,d,l,l,d,r,u2,r2";
    }
    private string CrossType_95()
    {
        return "r,r,u,u,r,d,l2,d2";
    }
    private string CrossType_96()
    {
        return "l,l,u,u,l,d,r2,d2";
    }
    private string CrossType_97()
    {
        return "u,u,r,r,u,l,d2,l2";
    }
    private string CrossType_98()
    {
        return "u,u,l,l,u,r,d2,r2";
    }
    //
    private string CrossType_101()
    {
        // This walk reaches E+43, so it can only fit when E is in rows 0 to 3.
        return "d2,d,r,u,u2,r2,d4,l,u2,l3";
    }
    private string CrossType_102()
    {
        return "d2,d,l,u,u2,l2,d4,r,u2,r3";
    }
    private string CrossType_103()
    {
        return "r2,r,d,l,l2,d2,r4,u,l2,u3";
    }
    private string CrossType_104()
    {
        return "l2,l,d,r,r2,d2,l4,u,r2,u3";
    }
    private string CrossType_105()
    {
        return "u2,u,r,d,d2,r2,u4,l,d2,l3";
    }
    private string CrossType_106()
    {
        return "u2,u,l,d,d2,l2,u4,r,d2,r3";
    }
    private string CrossType_107()
    {
        return "r2,r,u,l,l2,u2,r4,d,l2,d3";
    }
    private string CrossType_108()
    {
        return "l2,l,u,r,r2,u2,l4,d,r2,d3";
    }
    //
    private string CrossType_111()
    {
        return "r,u,u,l,d,r3,r,d,l,u3";
    }
    private string CrossType_112()
    {
        // This is the left-right mirror of the string above it.
        return "l,u,u,r,d,l3,l,d,r,u3";
    }
    private string CrossType_113()
    {
        return "d,r,r,u,l,d3,d,l,u,r3";
    }
    private string CrossType_114()
    {
        return "d,l,l,u,r,d3,d,r,u,l3";
    }
    private string CrossType_115()
    {
        return "r,d,d,l,u,r3,r,u,l,d3";
    }
    private string CrossType_116()
    {
        return "l,d,d,r,u,l3,l,u,r,d3";
    }
    private string CrossType_117()
    {
        return "u,r,r,d,l,u3,u,l,d,r3";
    }
    private string CrossType_118()
    {
        return "u,l,l,d,r,u3,u,r,d,l3";
    }
    //
    private string CrossType_121()
    {
        // CrossType_141 to 148 are these eight strings, each with one more move appended.
        return "r2,r,d,l,u2,u,l,d,r2,d3";
    }
    private string CrossType_122()
    {
        return "l2,l,d,r,u2,u,r,d,l2,d3";
    }
    private string CrossType_123()
    {
        return "d2,d,r,u,l2,l,u,r,d2,r3";
    }
    private string CrossType_124()
    {
        return "d2,d,l,u,r2,r,u,l,d2,l3";
    }
    private string CrossType_125()
    {
        return "r2,r,u,l,d2,d,l,u,r2,u3";
    }
    private string CrossType_126()
    {
        return "l2,l,u,r,d2,d,r,u,l2,u3";
    }
    private string CrossType_127()
    {
        return "u2,u,r,d,l2,l,d,r,u2,r3";
    }
    private string CrossType_128()
    {
        return "u2,u,l,d,r2,r,d,l,u2,l3";
    }
    //
    private string CrossType_131()
    {
        // Each group-13 string ends with a four-cell move back across the shape.
        return "r2,r,r,u,l,d2,l,l,d,r,u4";
    }
    private string CrossType_132()
    {
        return "l2,l,l,u,r,d2,r,r,d,l,u4";
    }
    private string CrossType_133()
    {
        return "d2,d,d,l,u,r2,u,u,r,d,l4";
    }
    private string CrossType_134()
    {
        return "d2,d,d,r,u,l2,u,u,l,d,r4";
    }
    private string CrossType_135()
    {
        return "r2,r,r,d,l,u2,l,l,u,r,d4";
    }
    private string CrossType_136()
    {
        return "l2,l,l,d,r,u2,r,r,u,l,d4";
    }
    private string CrossType_137()
    {
        return "u2,u,u,l,d,r2,d,d,r,u,l4";
    }
    private string CrossType_138()
    {
        return "u2,u,u,r,d,l2,d,d,l,u,r4";
    }
    //
    private string CrossType_141()
    {
        // Like its group-12 counterpart, with a final two-cell move; from 30, the last step l2
        // goes from 53 to 51.
        return "r2,r,d,l,u2,u,l,d,r2,d3,l2";
    }
    private string CrossType_142()
    {
        return "l2,l,d,r,u2,u,r,d,l2,d3,r2";
    }
    private string CrossType_143()
    {
        return "d2,d,r,u,l2,l,u,r,d2,r3,u2";
    }
    private string CrossType_144()
    {
        return "d2,d,l,u,r2,r,u,l,d2,l3,u2";
    }
    private string CrossType_145()
    {
        return "r2,r,u,l,d2,d,l,u,r2,u3,l2";
    }
    private string CrossType_146()
    {
        return "l2,l,u,r,d2,d,r,u,l2,u3,r2";
    }
    private string CrossType_147()
    {
        return "u2,u,r,d,l2,l,d,r,u2,r3,d2";
    }
    private string CrossType_148()
    {
        return "u2,u,l,d,r2,r,d,l,u2,l3,d2";
    }
    //
    private string CrossType_151()
    {
        // The walk spans from E-19 to E+32, so it fits only when E is in rows 2 to 4.
        return "r,r,r,u,l,d2,d2,l,u5,r3";
    }
    private string CrossType_152()
    {
        return "l,l,l,u,r,d2,d2,r,u5,l3";
    }
    private string CrossType_153()
    {
        return "d,d,d,l,u,r2,r2,u,l5,d3";
    }
    private string CrossType_154()
    {
        return "d,d,d,r,u,l2,l2,u,r5,d3";
    }
    private string CrossType_155()
    {
        return "r,r,r,d,l,u2,u2,l,d5,r3";
    }
    private string CrossType_156()
    {
        return "l,l,l,d,r,u2,u2,r,d5,l3";
    }
    private string CrossType_157()
    {
        return "u,u,u,l,d,r2,r2,d,l5,u3";
    }
    private string CrossType_158()
    {
        return "u,u,u,r,d,l2,l2,d,r5,u3";
    }

}
