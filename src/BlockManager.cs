/*
 * Spawns level blocks at a given transform and parents each one under the single "All Blocks"
 * container made in Awake, so Awake must run before GenerateBlock. When testBlocks is non-empty it
 * cycles through them in order; otherwise the first call uses firstBlock and later calls pick a
 * random prefab.
 */
using UnityEngine;

public class BlockManager : MonoBehaviour
{
    public static BlockManager instance;
    public GameObject firstBlock;
    public GameObject[] blockPrefabs;
    public GameObject[] testBlocks;
    private GameObject blockContainer;
    private bool isFirstBlock = true;
    int count;
    GameObject tempBlock;

    void Awake()
    {
        instance = this;
        blockContainer = new GameObject("All Blocks");
    }
    internal void GenerateBlock(Transform pos)
    {
        if (testBlocks.Length > 0)
        {
            tempBlock = Instantiate(testBlocks[count], pos.position, Quaternion.identity);
            tempBlock.transform.parent = blockContainer.transform;
            count++;
            // Wraps the index, e.g. with 3 test blocks the sequence runs 0, 1, 2, 0, 1 and so on.
            count = count % testBlocks.Length;
        }
        else
        {
            if (isFirstBlock)
            {
                tempBlock = Instantiate(firstBlock, pos.position, Quaternion.identity);
                tempBlock.transform.parent = blockContainer.transform;
                isFirstBlock = false;
            }
            else
            {
                int randomBlockIndex = Random.Range(0, blockPrefabs.Length);
                tempBlock = Instantiate(blockPrefabs[randomBlockIndex], pos.position, Quaternion.identity);
                tempBlock.transform.parent = blockContainer.transform;
            }
        }
    }
}
