/*
 * Shows a preview of a buildable item that follows the target each frame, then places a real
 * object where the preview stands. UpdateObj2 loads the preview's mesh and offsets from an
 * object's ReferenceOnMeshFilter. Update keeps the preview at the target plus offsetPosition,
 * turned by the slider and offsetRotation and sized by offsetScale. CreateObj removes those
 * offsets again, consumes the item, records the build with buildsaver, then hides the preview, the
 * button and the slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class Creator : MonoBehaviour
{
    public ItemType objtype;
    public GameObject obj;
    public Transform plrtr;
    public Transform target;

    private float fbGridSize;
    private GameController gc;
    private float gridStep;
    private float rotationStep;

    private MeshFilter meshFilter;
    private Slider slide;

    public Vector3 offsetPosition;
    public Vector3 offsetRotation;
    public Vector3 offsetScale;

    void Awake()
    {
        // The preview and its UI start hidden by zero scale, not by deactivation, so Update keeps
        // running.
        transform.localScale = new Vector3(0f, 0f, 0f);
        gc = GameObject.Find("GameController").GetComponent<GameController>();
        gc.btnCreator.transform.localScale = new Vector3(0f, 0f, 0f);
        gc.Slider.transform.localScale = new Vector3(0f, 0f, 0f);
        fbGridSize = gc.fbGridSize;
        gridStep = fbGridSize * 2;
        rotationStep = 45f;
        meshFilter = GetComponent<MeshFilter>();
        slide = GameController.Instance.Slider.GetComponent<Slider>();
    }
    void UpdateObj(ItemType it, Transform tr, int gridCells=2)
    {
        gridStep = fbGridSize * gridCells;
        // Yaw is twice the slider value plus offsetRotation.y; a slider at 45 with a zero offset
        // gives 90 degrees.
        tr.eulerAngles = new Vector3(offsetRotation.x, slide.value*2 + offsetRotation.y, offsetRotation.z);
        tr.position = new Vector3(target.position.x, target.position.y, target.position.z);
        tr.position += offsetPosition;
        tr.localScale = offsetScale;

    }
    /// <summary>
    /// The parameter hides the obj field and is what gets read here. The rotation and scale set
    /// here last only until the next Update, which writes them from the offsets.
    /// </summary>
    public void UpdateObj2(GameObject obj)
    {
        meshFilter.mesh = obj.GetComponent<ReferenceOnMeshFilter>().Mesh.mesh;
        transform.localScale = obj.transform.localScale;
        transform.rotation = obj.transform.rotation;

        offsetPosition = obj.GetComponent<ReferenceOnMeshFilter>().offsetPosition;
        offsetRotation = obj.GetComponent<ReferenceOnMeshFilter>().offsetRotation;
        offsetScale = obj.GetComponent<ReferenceOnMeshFilter>().offsetScale;
    }
    void Update()
    {
        UpdateObj(objtype, this.transform);
    }
    /// <summary>
    /// Lifts a transform by a height that depends on the item type and, for stairs, also snaps its
    /// yaw; other types are left as they are.
    /// </summary>
    void TransformObj(ItemType it, Transform tr)
    {
        switch (it)
        {
            case ItemType.BStair:
                tr.position += new Vector3(0f, 0.2f, 0f);
                
                // Player yaw snaps to multiples of rotationStep (45) plus 90. For example, yaw 100
                // gives round(2.22)*45+90 = 180.
                tr.rotation = Quaternion.Euler(0f, Mathf.Round(plrtr.rotation.eulerAngles.y / rotationStep) * rotationStep+90f, 0f);

                break;
            case ItemType.BTable:
            case ItemType.BTableW:
            case ItemType.BTableA:
            case ItemType.BTableB:
                tr.position += new Vector3(0f, 0.5f, 0f);
                break;
            case ItemType.BTableM:
                tr.position += new Vector3(0f, 1f, 0f);
                break;
            case ItemType.BTableS:
                tr.position += new Vector3(0f, 0.5f, 0f);
                break;
            default:
                break;
        }
    }
    public void CreateObj()
    {
        obj.transform.rotation = transform.rotation;
        // Subtracting offsetPosition undoes the offset that UpdateObj added, so the object lands
        // on the target's position; the offsets are cleared only after this use.
        obj.transform.position = transform.position - offsetPosition;
        obj.transform.Rotate(-offsetRotation);
        transform.localScale = new Vector3(0f, 0f, 0f);
        GameController.Instance.ConsumeItem(objtype);
        GameController.Instance.buildsaver.AddBuild(objtype, obj.transform);
        gc.btnCreator.transform.localScale = new Vector3(0f, 0f, 0f);
        gc.Slider.transform.localScale = new Vector3(0f, 0f, 0f);
        offsetPosition = new Vector3(0f, 0f, 0f);
        offsetRotation = new Vector3(0f, 0f, 0f);
        // A zero offsetScale keeps the preview invisible, because Update copies it into localScale
        // each frame, until UpdateObj2 loads new offsets.
        offsetScale = new Vector3(0f, 0f, 0f);
        objtype = ItemType.Fists;
    }
}
