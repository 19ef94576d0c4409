// Stand-in for the game engine: plain 2D physics. Rays touch every active collider, nearest
// first. Dynamic bodies fall and come to rest on the non-trigger colliders without a body below
// them; moving sideways into one of those colliders, by velocity or by a move of the transform
// since the last step, sets them back at its side and stops their sideways velocity, while resting
// on its top is no sideways hit. Triggers report when they start and go on overlapping another
// collider.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        static readonly Dictionary<Rigidbody2D, Collider2D> contacts = new Dictionary<Rigidbody2D, Collider2D>();
        static readonly Dictionary<Rigidbody2D, float> lastX = new Dictionary<Rigidbody2D, float>();
        static HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            Vector2 dir = direction.normalized;
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            // Layers play no part here: every active collider is tested, while Unity's default
            // mask leaves out the Ignore Raycast layer. Each hit also carries only its collider
            // and distance, without the point and normal that Unity fills in.
            foreach (Collider2D c in Colliders())
            {
                float t = Enter(c.bounds, origin, dir, distance);
                if (t >= 0)
                {
                    hits.Add(new RaycastHit2D { collider = c, distance = t });
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        // Where the ray enters the box, 0 when it starts inside, -1 when it misses.
        static float Enter(Bounds box, Vector2 origin, Vector2 dir, float distance)
        {
            float tMin = 0;
            float tMax = distance;
            for (int axis = 0; axis < 2; axis++)
            {
                float o = axis == 0 ? origin.x : origin.y;
                float d = axis == 0 ? dir.x : dir.y;
                float min = axis == 0 ? box.min.x : box.min.y;
                float max = axis == 0 ? box.max.x : box.max.y;
                if (Math.Abs(d) < 1e-9f)
                {
                    if (o < min || o > max)
                    {
                        return -1;
                    }
                    continue;
                }
                float t1 = (min - o) / d;
                float t2 = (max - o) / d;
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
                if (tMin > tMax)
                {
                    return -1;
                }
            }
            return tMin;
        }

        static List<Collider2D> Colliders()
        {
            List<Collider2D> list = new List<Collider2D>();
            foreach (GameObject o in Engine.objects)
            {
                foreach (Component c in o.components)
                {
                    if (c is Collider2D collider && collider.isActiveAndEnabled)
                    {
                        list.Add(collider);
                    }
                }
            }
            return list;
        }

        internal static void Reset()
        {
            contacts.Clear();
            lastX.Clear();
            overlaps.Clear();
        }

        internal static void Step(float dt)
        {
            List<Collider2D> colliders = Colliders();
            foreach (GameObject o in Engine.objects.ToArray())
            {
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                if (body == null || !o.activeInHierarchy || o.isAsset || body.bodyType != RigidbodyType2D.Dynamic)
                {
                    continue;
                }
                body.velocity += gravity * body.gravityScale * dt;
                Vector2 move = body.velocity * dt;
                o.transform.position = o.transform.position + (Vector3)move;
                Collider2D own = o.GetComponent<Collider2D>();
                bool blocked = own != null && !own.isTrigger;
                float x;
                if (blocked)
                {
                    Side(body, own, lastX.TryGetValue(body, out x) ? o.transform.position.x - x : move.x, colliders);
                }
                lastX[body] = o.transform.position.x;
                // Only the collider the body lands on counts as a contact, so a sideways block
                // from Side sends no collision message, whereas Unity reports every contact.
                Collider2D ground = blocked && body.velocity.y <= 0 ? Land(body, own, move.y, colliders) : null;
                Collider2D last;
                contacts.TryGetValue(body, out last);
                if (last != ground)
                {
                    if (last != null)
                    {
                        Touch("OnCollisionExit2D", own, last);
                    }
                    if (ground != null)
                    {
                        Touch("OnCollisionEnter2D", own, ground);
                    }
                }
                contacts[body] = ground;
            }
            Triggers(colliders);
        }

        // Sets the body back at the side of a collider it has just run into.
        static void Side(Rigidbody2D body, Collider2D own, float moveX, List<Collider2D> colliders)
        {
            Bounds box = own.bounds;
            foreach (Collider2D c in colliders)
            {
                if (!Solid(c, own))
                {
                    continue;
                }
                Bounds other = c.bounds;
                if (box.min.y >= other.max.y - 0.05f || box.max.y <= other.min.y)
                {
                    continue;
                }
                float back = 0;
                if (moveX > 0 && box.max.x > other.min.x && box.max.x - moveX <= other.min.x)
                {
                    back = other.min.x - box.max.x;
                }
                else if (moveX < 0 && box.min.x < other.max.x && box.min.x - moveX >= other.max.x)
                {
                    back = other.max.x - box.min.x;
                }
                if (back != 0)
                {
                    body.transform.position = body.transform.position + new Vector3(back, 0, 0);
                    body.velocity = new Vector2(0, body.velocity.y);
                    return;
                }
            }
        }

        // Whether a collider stops another body: not a trigger, not the body's own, with no body.
        static bool Solid(Collider2D c, Collider2D own)
        {
            // A collider on an object with a Rigidbody2D never stops a body here, so two dynamic
            // bodies pass through each other, where Unity would make them collide.
            return !c.isTrigger && c.gameObject != own.gameObject && c.GetComponent<Rigidbody2D>() == null;
        }

        // Sets the body on the top of a collider it has just reached from above.
        static Collider2D Land(Rigidbody2D body, Collider2D own, float moveY, List<Collider2D> colliders)
        {
            Bounds box = own.bounds;
            float lastBottom = box.min.y - moveY;
            foreach (Collider2D c in colliders)
            {
                if (!Solid(c, own))
                {
                    continue;
                }
                Bounds other = c.bounds;
                if (box.max.x > other.min.x && box.min.x < other.max.x && box.min.y <= other.max.y && lastBottom >= other.max.y - 0.05f)
                {
                    body.transform.position = body.transform.position + new Vector3(0, other.max.y - box.min.y, 0);
                    // Landing clears the sideways velocity too, where Unity keeps it and lets
                    // friction act.
                    body.velocity = Vector2.zero;
                    return c;
                }
            }
            return null;
        }

        static void Touch(string message, Collider2D a, Collider2D b)
        {
            Engine.Send(a.gameObject, message, new Collision2D { collider = b });
            Engine.Send(b.gameObject, message, new Collision2D { collider = a });
        }

        static void Triggers(List<Collider2D> colliders)
        {
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    // Trigger messages go out for any overlapping pair that holds a trigger, even
                    // when neither object has a Rigidbody2D, which Unity requires for trigger
                    // events.
                    if ((!a.isTrigger && !b.isTrigger) || a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    string message = overlaps.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                    Engine.Send(a.gameObject, message, b);
                    Engine.Send(b.gameObject, message, a);
                }
            }
            // Pairs that stopped overlapping are dropped without an OnTriggerExit2D, which Unity
            // would send.
            overlaps = now;
        }
    }
}
