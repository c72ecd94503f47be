/*
 * Fills one level block with pooled obstacles laid out from three per-lane arrays of ItemType.
 * Start first swaps the left and right arrays with even odds, then walks each lane in turn. Array
 * index i maps to a z distance of initialTrainGap + i * trainLength from the block's own position,
 * and the lane number picks an x from GameManager.lanePositions. Each obstacle is taken from an
 * ObjectPoolingManager pool, moved into place and then activated.
 */
using UnityEngine;
using UnityEngine.UI ;
public class BlockScript : MonoBehaviour
{
    public static BlockScript instance;
    public ItemType[] leftLaneItem;
    public ItemType[] centerLaneItem;
    public ItemType[] rightLaneItem;
    internal float initialTrainGap = 20;
    internal float trainLength = 20f;
    string currentTrainType = string.Empty;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
       
        SwapLanes();
        PopulateBlocks();
    }
    void SwapLanes()
    {
        float randomValue = UnityEngine.Random.value;
        // Random.value lies in [0, 1], so this is about a coin flip; the centre lane is never
        // swapped.
        if (randomValue < 0.5f)
        {
            ItemType[] temp = leftLaneItem;
            leftLaneItem = rightLaneItem;
            rightLaneItem = temp;
        }
    }
    internal void PopulateBlocks()
    {
        PopulateAColumn(leftLaneItem, 0);
        PopulateAColumn(centerLaneItem, 1);
        PopulateAColumn(rightLaneItem, 2);
    }
    void PopulateAColumn(ItemType[] data, int lanePos)
    {
        // Reset per lane so a train run never carries its colour over from the previous lane.
        currentTrainType = string.Empty;
        for (int i = 0; i < data.Length; i++)
        {
            // Any non-train entry, None included, ends the current run, so the next train picks a
            // fresh colour.
            if (data[i] != ItemType.Train)
                currentTrainType = string.Empty;

            if (data[i] == ItemType.None)
                continue;
            else if (data[i] == ItemType.Train)
                CreateTrain(i, lanePos);
            else if (data[i] == ItemType.SlantTrain)
                CreateSlantTrain(i, lanePos);
            else if (data[i] == ItemType.Barigade)
                CreateBarigade(i, lanePos);
            
        }
    }
    void CreateTrain(int i, int lanePos)
    {
        float xPos = GameManager.instance.lanePositions[lanePos];
        float yPos = 0;
        // With the defaults 20 and 20, index 0 sits at z 20 and index 3 at 20 + 3 * 20 = 80,
        // relative to the block.
        float zPos = initialTrainGap + (i * trainLength);
        Vector3 trainPos = new Vector3(xPos, yPos, zPos) + transform.position;
        GameObject train;
        // Consecutive Train entries form one train: the first picks red or green with equal odds
        // (integer Random.Range excludes the upper bound 2) and later cars reuse that colour.
        if (currentTrainType == string.Empty)
        {
            int randomIndex = Random.Range(0, 2);
            if (randomIndex == 0)
            {
                train = ObjectPoolingManager.instance.redTrainPool.GetObject();
                currentTrainType = "Red";
            }
            else
            {
                train = ObjectPoolingManager.instance.greenTrainPool.GetObject();
                currentTrainType = "Green";
            }
        }
        else if (currentTrainType == "Red")
        {
            train = ObjectPoolingManager.instance.redTrainPool.GetObject();
        }
        else if (currentTrainType == "Green")
        {
            train = ObjectPoolingManager.instance.greenTrainPool.GetObject();
        }
        else
        {
            train = ObjectPoolingManager.instance.greenTrainPool.GetObject();
        }
        train.transform.position = trainPos;
        train.SetActive(true);
    }
    void CreateSlantTrain(int i, int lanePos)
    {
        
        float xPos = GameManager.instance.lanePositions[lanePos];
        float yPos = 0;
        float zPos = initialTrainGap + (i * trainLength);
        Vector3 trainPos = new Vector3(xPos, yPos, zPos) + transform.position;
       
        GameObject train = ObjectPoolingManager.instance.slantTrainPool.GetObject();
        train.transform.position = trainPos;
        train.SetActive(true);
    }
    void CreateBarigade(int i, int lanePos)
    {
        float xPos = GameManager.instance.lanePositions[lanePos];
        float yPos = 0;
        float zPos = initialTrainGap + (i * trainLength);
        Vector3 trainPos = new Vector3(xPos, yPos, zPos) + transform.position;
        GameObject train;

        // Small and large barricades are chosen with equal odds.
        if(Random.value < 0.5f)
        {
            train = ObjectPoolingManager.instance.smallBarigadePool.GetObject();
        }
        else
        {
            train = ObjectPoolingManager.instance.largeBarigadePool.GetObject();
        }
        train.transform.position = trainPos;
        train.SetActive(true);
    }
}
