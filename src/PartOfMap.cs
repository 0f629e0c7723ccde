/*
 * A pickup that bobs around its starting height, using sin(7t) with a 0.15 amplitude. On contact
 * with a "Player" collider it plays a coin sound, shows mapa, stores PlayerPrefs key "Mapa"+iPart
 * as 1, hides partmapa and destroys itself.
 */
using UnityEngine;

public class PartOfMap : MonoBehaviour
{
    public int iPart;
    public GameObject mapa;
    public GameObject partmapa;
    public AudioSource coin;
    private float t;
    private float startY;

    void Awake()
    {
        startY = transform.position.y;
    }

    void Update()
    {
        t += Time.deltaTime;
        transform.position = new Vector3(transform.position.x, startY + Mathf.Sin(t*7)*0.15f, transform.position.z);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            coin.Play();
            mapa.SetActive(true);
            PlayerPrefs.SetInt("Mapa" + iPart.ToString(), 1);
            partmapa.SetActive(false);
            Destroy(gameObject);
        }
    }
}
